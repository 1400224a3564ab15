/*
 * Seeds the database with a catalogue of 250 A distribution cabinets: 19 inlet cabinets and 7 line
 * cabinets. Each cabinet is linked to its outputs, if it has any, and to exactly one dimension
 * row. CreateVru250 first looks up reference rows that earlier seeding must already have saved: a
 * material, a mounting type, a frame, two dimensions, input counts, a connection type, the 250 A
 * current and a panel type. It then builds new Input, Frame, Dimension, Output, cabinet and join
 * entities in memory. Join entities are collected in four local lists and, like the rest, are only
 * queued on the context. A single SaveChanges call at the end writes everything.
 */
using NkuSelector.Model;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace NkuSelector.Context.Initializer
{
    internal partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {
        /// <summary>
        /// Must run after the reference rows it queries have been saved. LINQ to Entities queries
        /// on a DbSet go to the database, so entities that were only added to the context and not
        /// yet saved are not found. Those lookups then return null, or throw in the case of the
        /// Wire lookup. The method does not check for rows it created before, so every call inserts
        /// another full copy of the catalogue. Because the class derives from
        /// DropCreateDatabaseAlways, these rows exist only in the freshly recreated database.
        /// </summary>
        private static void CreateVru250(NkuContext context)
        {
            // FirstOrDefault returns null when no material named Steel exists. That null flows
            // into the new frame's Material without any error at this point.
            var steelMaterial = context.Materials.FirstOrDefault(x => x.Name == "Steel");
            // Used only by the new 1200-wide dimension created below. A null here becomes that
            // dimension's MountingType.
            var floorMountedType = context.MountingType.FirstOrDefault(x => x.Name == "FloorMounted");
            // A new frame, queued on Frames near the end. Only the first two double-section inlet
            // cabinets use it.
            Frame zallanexPrismaPlusG = new Frame {  Name = "Prisma Plus G", Description = "Zallanex Electric Prisma Plus G", Material = steelMaterial };
            // An existing frame found by name. Every other cabinet, inlet and line alike,
            // references it, so if the lookup finds nothing they all get a null Frame.
            Frame zallanexPrismaPlusP = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");
            // A new dimension, 1200 wide, 400 deep and 2000 high. Exactly one cabinet uses it, the
            // cross-switchers inlet with label number 1, and it is queued near the end.
            Dimension iekPrismaPlusG = new Dimension { Width = 1200, Depth = 400, Height = 2000, MountingType = floorMountedType };
            // Matched on width and depth only. If several saved rows share 1050×400, whichever the
            // database returns first is taken, because no ordering is given. This size is paired
            // with 16 inlet cabinets and all 7 line cabinets.
            Dimension iekPrismaPlusP = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            // The 800×400 size, paired with the second and third double-section inlet cabinets.
            Dimension zallanex800Dimension = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);
            // Input-count rows are matched by Name. Each of the five names feeds exactly one new
            // Input below. Any missing name leaves that Input with a null InputsNumber.
            var one = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var two = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");
            var twoSwitcher = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoWithSwitcher");
            var twoCross = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoCrossSwitchers");
            var twoAutoFailOver = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoWithAutoFailOver");
            var busBar = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // Unlike the other lookups, First throws InvalidOperationException when no connection
            // type named Wire exists. A missing Wire row therefore stops the method before
            // anything is queued or saved.
            var wire = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // Matched on Value 250. This one row is shared by all five Inputs and all seven line
            // cabinets.
            var current = context.Currents.FirstOrDefault(x => x.Value == 250);
            // Every cabinet built in this method, inlet and line, gets this panel type.
            var powerDistributionPanel = context.PanelTypes.FirstOrDefault(x => x.Name == "InletDistributionPanel");
            // Five wire inputs at 250 A, one per input count. Several cabinets share one Input
            // object, so they all point at the same new Input row rather than each getting its
            // own.
            Input wireWithAutoFailOver = new Input { InputConnectionType = wire, InputsNumber = twoAutoFailOver, Current = current };
            Input wireTwo = new Input { InputConnectionType = wire, InputsNumber = two, Current = current };
            Input wireOne = new Input { InputConnectionType = wire, InputsNumber = one, Current = current };
            Input wireCross = new Input { InputConnectionType = wire, InputsNumber = twoCross, Current = current };
            Input wireTwoSwitcher = new Input { InputConnectionType = wire, InputsNumber = twoSwitcher, Current = current };
            // Queued explicitly. The order of these Add calls does not matter, because EF works
            // out insert order from the references when SaveChanges runs.
            context.Inputs.Add(wireOne);
            context.Inputs.Add(wireTwo);
            context.Inputs.Add(wireTwoSwitcher);
            context.Inputs.Add(wireWithAutoFailOver);
            context.Inputs.Add(wireCross);
            // First of three double-section cabinets that make up label group 1. None of the three
            // gets any CabinetOutput rows further down, only a dimension.
            InletCabinet wireTwoCrossSwitchers = new InletCabinet
            {
                Frame = zallanexPrismaPlusG,
                Label = "ШЭ-ВРУ-1-1-250-УХЛ4",
                Input = wireCross,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = true
            };
            // Same new frame as the previous cabinet, but it is paired later with the 800×400 size
            // instead of the new 1200-wide one.
            InletCabinet wireTwoWithSwitcher = new InletCabinet
            {
                Frame = zallanexPrismaPlusG,
                Label = "ШЭ-ВРУ-1-2-250-УХЛ4",
                Input = wireTwoSwitcher,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = true
            };
            // Uses the looked-up frame. It shares the auto-failover Input object with the five
            // single-section cabinets labelled 2-15 to 2-19.
            InletCabinet wirePanelWithAutoFailOver = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-1-3-250-УХЛ4",
                Input = wireWithAutoFailOver,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = true
            };

            // Each output is declared just before the cabinet it is later joined to, so these five
            // belong to label 2-4. Every output here has CurrentValue 250. The link to a cabinet
            // exists only through the CabinetOutput rows built further down.
            Output currentOutput1 = new Output { CurrentValue = 250 };
            Output currentOutput2 = new Output { CurrentValue = 250 };
            Output currentOutput3 = new Output { CurrentValue = 250 };
            Output currentOutput4 = new Output { CurrentValue = 250 };
            Output currentOutput5 = new Output { CurrentValue = 250 };
            // Queued now and listed again in the large AddRange near the end. An entity already
            // tracked as Added stays Added, so each output still becomes one row.
            context.Outputs.AddRange(new []
            {
                currentOutput1,
                currentOutput2,
                currentOutput3,
                currentOutput4,
                currentOutput5
            });
            // Opens the single-input run, labels 2-4 to 2-9. This cabinet has five outputs and no
            // ActiRailNumber. The five cabinets after it have rail numbers 1 to 5 with 4, 3, 2, 1
            // and 0 outputs, so each step up in rail number is one fewer output.
            InletCabinet zallanexNtuBase63Automats14 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-4-250-УХЛ4",
                Input = wireOne,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Four outputs, joined to the rail-1 cabinet declared next (label 2-5).
            Output currentOutput6 = new Output { CurrentValue = 250 };
            Output currentOutput7 = new Output { CurrentValue = 250 };
            Output currentOutput8 = new Output { CurrentValue = 250 };
            Output currentOutput9 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput6,
                currentOutput7,
                currentOutput8,
                currentOutput9
            });
            // ActiRailNumber is set from here on in this run. In each input group, only the first
            // cabinet leaves it unset.
            InletCabinet iekNtuBase63Automats31 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-5-250-УХЛ4",
                Input = wireOne,
                ActiRailNumber = 1,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Three outputs, joined to the rail-2 cabinet that follows (label 2-6).
            Output currentOutput10 = new Output { CurrentValue = 250 };
            Output currentOutput11 = new Output { CurrentValue = 250 };
            Output currentOutput12 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput10,
                currentOutput11,
                currentOutput12
            });
            // Rail 2 of the single-input run, taking the three outputs declared just above.
            InletCabinet iekNtuBase63Automats12 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-6-250-УХЛ4",
                Input = wireOne,
                ActiRailNumber = 2,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Two outputs, joined to the rail-3 cabinet (label 2-7).
            Output currentOutput13 = new Output { CurrentValue = 250 };
            Output currentOutput14 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput13,
                currentOutput14
            });
            // Rail 3, taking the two outputs just above.
            InletCabinet iekNtuBase63Automats23 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-7-250-УХЛ4",
                Input = wireOne,
                ActiRailNumber = 3,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // One output, joined to the rail-4 cabinet that follows (label 2-8).
            Output currentOutput15 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput15
            });
            // Rail 4, the last single-input cabinet that gets any output.
            InletCabinet iekNtuBase63Automats22 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-8-250-УХЛ4",
                Input = wireOne,
                ActiRailNumber = 4,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Rail 5 ends the single-input run. It gets no CabinetOutput rows, though it still
            // gets a dimension row like every other cabinet.
            InletCabinet iekNtuBase63Automats33 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-9-250-УХЛ4",
                Input = wireOne,
                ActiRailNumber = 5,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Four outputs for the first dual-input cabinet, label 2-10.
            Output currentOutput16 = new Output { CurrentValue = 250 };
            Output currentOutput17 = new Output { CurrentValue = 250 };
            Output currentOutput18 = new Output { CurrentValue = 250 };
            Output currentOutput19 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput16,
                currentOutput17,
                currentOutput18,
                currentOutput19
            });
            // Opens the dual-input run, labels 2-10 to 2-14. This cabinet has four outputs and no
            // rail number. Rails 1 to 4 follow with 3, 2, 1 and 0 outputs, one fewer than the
            // single-input run at each position.
            InletCabinet zallanexNtuBase63Automats15 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-10-250-УХЛ4",
                Input = wireTwo,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Three outputs, joined to the rail-1 dual-input cabinet (label 2-11).
            Output currentOutput20 = new Output { CurrentValue = 250 };
            Output currentOutput21 = new Output { CurrentValue = 250 };
            Output currentOutput22 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput20,
                currentOutput21,
                currentOutput22
            });
            // Rail 1 of the dual-input run, taking the three outputs above.
            InletCabinet iekNtuBase63Automats13 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-11-250-УХЛ4",
                Input = wireTwo,
                ActiRailNumber = 1,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Two outputs, joined to the rail-2 cabinet (label 2-12).
            Output currentOutput23 = new Output { CurrentValue = 250 };
            Output currentOutput24 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput23,
                currentOutput24
            });
            // Rail 2 of the dual-input run, taking the two outputs above.
            InletCabinet zallanexNtuBase63Automats32 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-12-250-УХЛ4",
                Input = wireTwo,
                ActiRailNumber = 2,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // One output, joined to the rail-3 cabinet (label 2-13).
            Output currentOutput25 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput25
            });
            // Rail 3 of the dual-input run, taking the single output above.
            InletCabinet zallanexNtuBase63Automats21 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-13-250-УХЛ4",
                Input = wireTwo,
                ActiRailNumber = 3,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Rail 4 closes the dual-input run and gets no outputs.
            InletCabinet iekNtuBase63Automats11 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-14-250-УХЛ4",
                Input = wireTwo,
                ActiRailNumber = 4,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Four outputs for the first auto-failover single-section cabinet, label 2-15.
            Output currentOutput26 = new Output { CurrentValue = 250 };
            Output currentOutput27 = new Output { CurrentValue = 250 };
            Output currentOutput28 = new Output { CurrentValue = 250 };
            Output currentOutput29 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput26,
                currentOutput27,
                currentOutput28,
                currentOutput29
            });
            // Opens the auto-failover run, labels 2-15 to 2-19, which repeats the dual-input
            // shape: 4, 3, 2, 1 and 0 outputs against no rail number and then rails 1 to 4. Its
            // Input object is the one the double-section cabinet 1-3 also uses, but
            // IsDoubleSections is false here.
            InletCabinet zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-15-250-УХЛ4",
                Input = wireWithAutoFailOver,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Three outputs, joined to the rail-1 auto-failover cabinet (label 2-16).
            Output currentOutput30 = new Output { CurrentValue = 250 };
            Output currentOutput31 = new Output { CurrentValue = 250 };
            Output currentOutput32 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput30,
                currentOutput31,
                currentOutput32
            });
            InletCabinet zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-16-250-УХЛ4",
                Input = wireWithAutoFailOver,
                ActiRailNumber = 1,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Two outputs, joined to the rail-2 auto-failover cabinet (label 2-17).
            Output currentOutput33 = new Output { CurrentValue = 250 };
            Output currentOutput34 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput33,
                currentOutput34
            });
            InletCabinet zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover2 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-17-250-УХЛ4",
                Input = wireWithAutoFailOver,
                ActiRailNumber = 2,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // One output, joined to the rail-3 auto-failover cabinet (label 2-18).
            Output currentOutput35 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput35
            });
            InletCabinet zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover3 = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-18-250-УХЛ4",
                Input = wireWithAutoFailOver,
                ActiRailNumber = 3,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // Rail 4, the last auto-failover cabinet, with no outputs.
            InletCabinet zallanexNtuBase63AutomatsWithComponentsSwitched21RecoveredTurnover = new InletCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-2-19-250-УХЛ4",
                Input = wireWithAutoFailOver,
                ActiRailNumber = 4,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24,
                IsDoubleSections = false
            };
            // 35 join rows covering outputs 1 to 35, each exactly once, so each of these outputs
            // belongs to a single cabinet. Per run the counts are 5+4+3+2+1 = 15 for single input,
            // 4+3+2+1 = 10 for dual input and 10 for auto-failover, giving 15 + 10 + 10 = 35.
            List<CabinetOutput> cabinetOutputs = new List<CabinetOutput>();
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats14, Output = currentOutput1 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats14, Output = currentOutput2 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats14, Output = currentOutput3 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats14, Output = currentOutput4 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats14, Output = currentOutput5 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats31, Output = currentOutput6 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats31, Output = currentOutput7 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats31, Output = currentOutput8 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats31, Output = currentOutput9 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats12, Output = currentOutput10 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats12, Output = currentOutput11 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats12, Output = currentOutput12 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats23, Output = currentOutput13 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats23, Output = currentOutput14 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats22, Output = currentOutput15 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats15, Output = currentOutput16 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats15, Output = currentOutput17 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats15, Output = currentOutput18 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats15, Output = currentOutput19 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats13, Output = currentOutput20 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats13, Output = currentOutput21 });
            cabinetOutputs.Add(new CabinetOutput { Panel = iekNtuBase63Automats13, Output = currentOutput22 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats32, Output = currentOutput23 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats32, Output = currentOutput24 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63Automats21, Output = currentOutput25 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover, Output = currentOutput26 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover, Output = currentOutput27 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover, Output = currentOutput28 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover, Output = currentOutput29 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1, Output = currentOutput30 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1, Output = currentOutput31 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1, Output = currentOutput32 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover2, Output = currentOutput33 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover2, Output = currentOutput34 });
            cabinetOutputs.Add(new CabinetOutput { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover3, Output = currentOutput35 });
            // One dimension row per inlet cabinet, 19 in all. Cabinet 1-1 gets the new
            // 1200×400×2000 size, 1-2 and 1-3 get the 800×400 size, and the 16 single-section
            // cabinets share the 1050×400 size. Only the 1200-wide Dimension is new; the other two
            // come from the lookups, so their join rows reference existing dimension rows.
            List<CabinetDimension> panelDimensions = new List<CabinetDimension>();
            panelDimensions.Add(new CabinetDimension { Panel = wireTwoCrossSwitchers, Dimension = iekPrismaPlusG });
            panelDimensions.Add(new CabinetDimension { Panel = wireTwoWithSwitcher, Dimension = zallanex800Dimension });
            panelDimensions.Add(new CabinetDimension { Panel = wirePanelWithAutoFailOver, Dimension = zallanex800Dimension });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63Automats14, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats31, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats12, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats23, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats22, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats33, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63Automats15, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats13, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63Automats32, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63Automats21, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = iekNtuBase63Automats11, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover2, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover3, Dimension = iekPrismaPlusP });
            panelDimensions.Add(new CabinetDimension { Panel = zallanexNtuBase63AutomatsWithComponentsSwitched21RecoveredTurnover, Dimension = iekPrismaPlusP });
            // Six outputs for the first line cabinet, label 3-20.
            Output currentOutput36 = new Output { CurrentValue = 250 };
            Output currentOutput37 = new Output { CurrentValue = 250 };
            Output currentOutput38 = new Output { CurrentValue = 250 };
            Output currentOutput39 = new Output { CurrentValue = 250 };
            Output currentOutput40 = new Output { CurrentValue = 250 };
            Output currentOutput41 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                currentOutput36,
                currentOutput37,
                currentOutput38,
                currentOutput39,
                currentOutput40,
                currentOutput41
            });
            // Opens the line cabinets, labels 3-20 to 3-26. They set Current directly instead of
            // an Input. Across rails 1, 2, 3, 4, 4, 5 and 6 their output counts run 6, 5, 4, 3, 2,
            // 1 and 1.
            LineCabinet tpl = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-20-250-УХЛ4",
                ActiRailNumber = 1,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // Five outputs, joined to the rail-2 line cabinet declared next, not to the one just
            // above.
            Output ekfAvalTxpm6301m12cModular1 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModular2 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModular3 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModular4 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModular5 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                ekfAvalTxpm6301m12cModular1,
                ekfAvalTxpm6301m12cModular2,
                ekfAvalTxpm6301m12cModular3,
                ekfAvalTxpm6301m12cModular4,
                ekfAvalTxpm6301m12cModular5
            });
            // Rail 2 line cabinet, label 3-21, taking the five outputs above.
            LineCabinet iekMkpn3 = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-21-250-УХЛ4",
                ActiRailNumber = 2,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // Four outputs, joined to the rail-3 line cabinet (label 3-22).
            Output ekfAvalTxpm6301m12cModularDif1 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModularDif2 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModularDif3 = new Output { CurrentValue = 250 };
            Output ekfAvalTxpm6301m12cModularDif4 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                ekfAvalTxpm6301m12cModularDif1,
                ekfAvalTxpm6301m12cModularDif2,
                ekfAvalTxpm6301m12cModularDif3,
                ekfAvalTxpm6301m12cModularDif4
            });
            // Rail 3 line cabinet, taking the four outputs above.
            LineCabinet zallanexLineCabinet = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-22-250-УХЛ4",
                ActiRailNumber = 3,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // Three outputs, joined to label 3-23.
            Output avt10BbaB1 = new Output { CurrentValue = 250 };
            Output avt10BbaB2 = new Output { CurrentValue = 250 };
            Output avt10BbaB3 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                avt10BbaB1,
                avt10BbaB2,
                avt10BbaB3
            });
            LineCabinet zallanexLineCabinet1 = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-23-250-УХЛ4",
                ActiRailNumber = 4,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // Two outputs, joined to label 3-24.
            Output ekfTr31official = new Output { CurrentValue = 250 };
            Output ekfTr31official1 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                ekfTr31official,
                ekfTr31official1
            });
            // Also rail 4, like label 3-23. The two are told apart only by label and by output
            // count (2 here, 3 there).
            LineCabinet zallanexLineCabinet2 = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-24-250-УХЛ4",
                ActiRailNumber = 4,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // One output, joined to label 3-25.
            Output ekfAvByOff = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new []
            {
                ekfAvByOff
            });
            LineCabinet zallanexAbk3 = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-25-250-УХЛ4",
                ActiRailNumber = 5,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // Created with no CurrentValue, so it keeps the property's default rather than 250. It
            // is the only output of label 3-26. It is not listed in any Outputs.AddRange call, so
            // it reaches the context only as part of the graph of its CabinetOutput row.
            Output zallanexVbMakrosv1631C = new Output();
            LineCabinet tridentAbk32 = new LineCabinet
            {
                Frame = zallanexPrismaPlusP,
                Label = "ШЭ-ВРУ-3-26-250-УХЛ4",
                ActiRailNumber = 6,
                Current = current,
                PanelType = powerDistributionPanel,
                ModulesAmountPerRail = 24
            };
            // 22 join rows for the line cabinets: 6 + 5 + 4 + 3 + 2 + 1 + 1. Each output appears
            // once.
            List<CabinetOutput> cabinetOutputs1 = new List<CabinetOutput>();
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput36 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput37 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput38 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput39 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput40 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tpl, Output = currentOutput41 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = iekMkpn3, Output = ekfAvalTxpm6301m12cModular1 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = iekMkpn3, Output = ekfAvalTxpm6301m12cModular2 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = iekMkpn3, Output = ekfAvalTxpm6301m12cModular3 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = iekMkpn3, Output = ekfAvalTxpm6301m12cModular4 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = iekMkpn3, Output = ekfAvalTxpm6301m12cModular5 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet, Output = ekfAvalTxpm6301m12cModularDif1 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet, Output = ekfAvalTxpm6301m12cModularDif2 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet, Output = ekfAvalTxpm6301m12cModularDif3 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet, Output = ekfAvalTxpm6301m12cModularDif4 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet1, Output = avt10BbaB1 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet1, Output = avt10BbaB2 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet1, Output = avt10BbaB3 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet2, Output = ekfTr31official });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexLineCabinet2, Output = ekfTr31official1 });
            cabinetOutputs1.Add(new CabinetOutput { Panel = zallanexAbk3, Output = ekfAvByOff });
            cabinetOutputs1.Add(new CabinetOutput { Panel = tridentAbk32, Output = zallanexVbMakrosv1631C });
            // All seven line cabinets share the looked-up 1050×400 size.
            List<CabinetDimension> panelDimensions2 = new List<CabinetDimension>();
            panelDimensions2.Add(new CabinetDimension { Panel = tpl, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = iekMkpn3, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = zallanexLineCabinet, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = zallanexLineCabinet1, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = zallanexLineCabinet2, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = zallanexAbk3, Dimension = iekPrismaPlusP });
            panelDimensions2.Add(new CabinetDimension { Panel = tridentAbk32, Dimension = iekPrismaPlusP });
            // The new frame and the new 1200-wide dimension are queued only after every cabinet
            // referencing them has been built. EF resolves insert order from the references at
            // SaveChanges, so a parent queued later is still inserted first.
            context.Frames.Add(zallanexPrismaPlusG);
            context.Dimensions.AddRange(new []
            {
                iekPrismaPlusG
            });
            // Lists outputs 1 to 41 and the line-cabinet outputs, except the one with no
            // CurrentValue. An output already tracked as Added stays Added, so listing it here
            // again adds no second row.
            context.Outputs.AddRange(new []
            {
                currentOutput1,
                currentOutput2,
                currentOutput3,
                currentOutput4,
                currentOutput5,
                currentOutput6,
                currentOutput7,
                currentOutput8,
                currentOutput9,
                currentOutput10,
                currentOutput11,
                currentOutput12,
                currentOutput13,
                currentOutput14,
                currentOutput15,
                currentOutput16,
                currentOutput17,
                currentOutput18,
                currentOutput19,
                currentOutput20,
                currentOutput21,
                currentOutput22,
                currentOutput23,
                currentOutput24,
                currentOutput25,
                currentOutput26,
                currentOutput27,
                currentOutput28,
                currentOutput29,
                currentOutput30,
                currentOutput31,
                currentOutput32,
                currentOutput33,
                currentOutput34,
                currentOutput35,
                currentOutput36,
                currentOutput37,
                currentOutput38,
                currentOutput39,
                currentOutput40,
                currentOutput40,
                currentOutput41,
                ekfAvalTxpm6301m12cModular1,
                ekfAvalTxpm6301m12cModular2,
                ekfAvalTxpm6301m12cModular3,
                ekfAvalTxpm6301m12cModular4,
                ekfAvalTxpm6301m12cModular5,
                ekfAvalTxpm6301m12cModularDif1,
                ekfAvalTxpm6301m12cModularDif2,
                ekfAvalTxpm6301m12cModularDif3,
                ekfAvalTxpm6301m12cModularDif4,
                avt10BbaB1,
                avt10BbaB2,
                avt10BbaB3,
                ekfTr31official,
                ekfTr31official1,
                ekfAvByOff
            });
            // All 19 inlet cabinets, in label order from 1-1 to 2-19. Each one references the
            // Input, frame and panel type set above.
            context.InletCabinets.AddRange(new []
            {
                wireTwoCrossSwitchers,
                wireTwoWithSwitcher,
                wirePanelWithAutoFailOver,
                zallanexNtuBase63Automats14,
                iekNtuBase63Automats31,
                iekNtuBase63Automats12,
                iekNtuBase63Automats23,
                iekNtuBase63Automats22,
                iekNtuBase63Automats33,
                zallanexNtuBase63Automats15,
                iekNtuBase63Automats13,
                zallanexNtuBase63Automats32,
                zallanexNtuBase63Automats21,
                iekNtuBase63Automats11,
                zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover,
                zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover1,
                zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover2,
                zallanexNtuBase63AutomatsWithComponentsSwitched31RecoveredTurnover3,
                zallanexNtuBase63AutomatsWithComponentsSwitched21RecoveredTurnover
            });
            // Join rows for inlet cabinets are queued after the cabinets. EF still inserts
            // cabinets and outputs before them, because each join row references both.
            context.CabinetOutputs.AddRange(cabinetOutputs);
            context.PanelDimensions.AddRange(panelDimensions);
            // The seven line cabinets, labels 3-20 to 3-26. They are queued before their join rows
            // and dimension rows, though EF orders the inserts by reference anyway.
            context.LineCabinets.AddRange(new[]
            {
                tpl,
                iekMkpn3,
                zallanexLineCabinet,
                zallanexLineCabinet1,
                zallanexLineCabinet2,
                zallanexAbk3,
                tridentAbk32
            });
            context.CabinetOutputs.AddRange(cabinetOutputs1);
            context.PanelDimensions.AddRange(panelDimensions2);
            // One SaveChanges call writes every queued row. EF6 runs it in a transaction, so if
            // any insert fails, none of the rows from this method are kept.
            context.SaveChanges();
        }
    }
}
