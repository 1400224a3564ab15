/*
 * Seeds a fixed catalogue of cabinets of three kinds (inlet, line and sectional), with their
 * outputs and size options. It first reads reference rows from the database, looking each one up
 * by name or by current value. It then builds new Frame, Dimension, Input, Output and cabinet
 * objects in memory. Each cabinet is tied to its outputs and sizes through CabinetOutput and
 * CabinetDimension link objects. Frame, dimensions and inputs are shared by reference across many
 * cabinets, so each becomes one row that many links point at. Nothing is written until the single
 * SaveChanges at the end, so the reference rows must already be saved before this runs.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using NkuSelector.Model;

namespace NkuSelector.Context.Initializer
{
    internal partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {
        /// <summary>
        /// The lookups below are LINQ to Entities queries, which go to the database and do not see
        /// entities that are only added to the context. So the material, mounting type, input
        /// number, connection type, current, panel type and section relation rows must be saved
        /// before this method is called. The base class drops and recreates the database, so these
        /// inserts run against empty tables and make no existence checks.
        /// </summary>
        private static void CreatePanels63(NkuContext context)
        {
            // FirstOrDefault yields null when no row has this name; the frame would then be saved
            // with no material rather than failing here.
            var material = context.Materials.FirstOrDefault(x => x.Name == "Steel");

            // One frame instance is given to every cabinet below, so EF inserts a single Frame row
            // and every cabinet references it.
            var frame = new Frame {Name = "Prisma Plus P", Description = "Zallanex Electric Prisma Plus P", Material = material};

            // Shared by all six Dimension objects below; if the lookup finds nothing, each
            // dimension gets a null mounting type.
            var mountingType = context.MountingType.FirstOrDefault(x => x.Name == "FloorMounted");

            // Sizes used by inlet and line cabinets. Every one of those cabinets links to both
            // this 650 x 800 x 2000 body and the 1050 x 400 x 2000 size below, giving each cabinet
            // two size options.
            var panelDimension = new Dimension {Width = 650, Depth = 800, Height = 2000, MountingType = mountingType};
            var portraitBoardPanel = new Dimension {Width = 1050, Depth = 400, Height = 2000, MountingType = mountingType};

            // Sizes used only by sectional cabinets. Each sectional cabinet links to this 800 x
            // 800 body plus two of the three 400-deep sizes below.
            var panelDimensionForSection = new Dimension {Width = 800, Depth = 800, Height = 2000, MountingType = mountingType};
            // Sectional cabinets 1, 2 and 4 take this 1100-wide size. Sectional cabinet 3 takes
            // the 800-wide size on the main busbar line instead.
            var portraitBoardDimensionForSection = new Dimension {Width = 1100, Depth = 400, Height = 2000, MountingType = mountingType};
            var intervalBoardDimensionForSection = new Dimension {Width = 1200, Depth = 400, Height = 2000, MountingType = mountingType};
            var mainBusbarDimensionForSection = new Dimension {Width = 800, Depth = 400, Height = 2000, MountingType = mountingType};

            // Inlet cabinets 1 and 2 use the "Two" input number; cabinets 3 to 8 use "One".
            var inputNumberOne = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var inputNumberTwo = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");
            var busbarType = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // Unlike the other lookups, First throws InvalidOperationException when no "Wire" row
            // exists. That aborts the method before any Add or SaveChanges, so nothing from this
            // method is written.
            var wireType = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // Matched on the numeric Value rather than a name. With several rows of value 630, an
            // arbitrary one is returned, since no ordering is applied. The same Current entity
            // serves as the input current here and as the cabinet current for every line and
            // sectional cabinet.
            var inputCurrent = context.Currents.FirstOrDefault(x => x.Value == 630);
            // Every cabinet in this method, whatever its kind, is given this same panel type.
            var panelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // The two Input objects differ only in their input number. Each is shared by several
            // inlet cabinets, so only two Input rows are inserted.
            Input twoWireInput = new Input {InputConnectionType = wireType, InputsNumber = inputNumberTwo, Current = inputCurrent};
            Input oneWireInput = new Input {InputConnectionType = wireType, InputsNumber = inputNumberOne, Current = inputCurrent};

            // Output values are plain numbers, not links to the Current rows. Each output is a
            // separate object even when values repeat, so every CabinetOutput link gets its own
            // Output row. Reusing one object across two links would make them share a row.
            var mainOutput1 = new Output {CurrentValue = 630};
            var mainOutput2 = new Output {CurrentValue = 630};
            // Inlet cabinets 1 and 2 take the two-input Input; cabinets 3 to 8 take the one-input
            // Input. All eight have 24 modules per rail and leave ActiRailNumber at its default,
            // except cabinets 7 and 8.
            var inletCabinet1 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-1-6-У3",
                Input = twoWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            // In the cabinet-output list, the outputs named for inlet N are linked to inletCabinet
            // N. For example, these three go to inletCabinet2, and inletCabinet1 takes
            // mainOutput1 and mainOutput2.
            var outputForInlet2Panel1 = new Output {CurrentValue = 250};
            var outputForInlet2Panel2 = new Output {CurrentValue = 250};
            var outputForInlet2Panel3 = new Output {CurrentValue = 250};
            var inletCabinet2 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-2-6-У3",
                Input = twoWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            // Inlet 3 gets five 250 outputs. Inlets 4 to 6 replace 250 outputs with 630 ones in
            // turn: inlet 4 has one 630 and four 250, inlet 5 two 630 and three 250, and inlet 6
            // three 630 and one 250.
            var outputForInlet3Panel1 = new Output {CurrentValue = 250};
            var outputForInlet3Panel2 = new Output {CurrentValue = 250};
            var outputForInlet3Panel3 = new Output {CurrentValue = 250};
            var outputForInlet3Panel4 = new Output {CurrentValue = 250};
            var outputForInlet3Panel5 = new Output {CurrentValue = 250};
            var inletCabinet3 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-3-6-У3",
                Input = oneWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForInlet4Panel1 = new Output {CurrentValue = 630};
            var outputForInlet4Panel2 = new Output {CurrentValue = 250};
            var outputForInlet4Panel3 = new Output {CurrentValue = 250};
            var outputForInlet4Panel4 = new Output {CurrentValue = 250};
            var outputForInlet4Panel5 = new Output {CurrentValue = 250};
            var inletCabinet4 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-4-6-У3",
                Input = oneWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForInlet5Panel1 = new Output {CurrentValue = 630};
            var outputForInlet5Panel2 = new Output {CurrentValue = 630};
            var outputForInlet5Panel3 = new Output {CurrentValue = 250};
            var outputForInlet5Panel4 = new Output {CurrentValue = 250};
            var outputForInlet5Panel5 = new Output {CurrentValue = 250};
            var inletCabinet5 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-5-6-У3",
                Input = oneWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForInlet6Panel1 = new Output {CurrentValue = 630};
            var outputForInlet6Panel2 = new Output {CurrentValue = 630};
            var outputForInlet6Panel3 = new Output {CurrentValue = 630};
            var outputForInlet6Panel4 = new Output {CurrentValue = 250};
            var inletCabinet6 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-6-6-У3",
                Input = oneWireInput,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            // Inlet 7 has one 630 and two 250 outputs, and inlet 8 has two 250 outputs. These two
            // are the only inlet cabinets that set ActiRailNumber, to 2 and 3.
            var outputForInlet7Panel1 = new Output {CurrentValue = 630};
            var outputForInlet7Panel2 = new Output {CurrentValue = 250};
            var outputForInlet7Panel3 = new Output {CurrentValue = 250};
            var inletCabinet7 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-7-6-У3",
                Input = oneWireInput,
                ActiRailNumber = 2,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForInlet8Panel1 = new Output {CurrentValue = 250};
            var outputForInlet8Panel2 = new Output {CurrentValue = 250};
            var inletCabinet8 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-8-6-У3",
                Input = oneWireInput,
                ActiRailNumber = 3,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            // Each entry is one row pairing a cabinet with one of its outputs; the cabinet's
            // outputs are the entries that carry it. Counted from this list, inlets 1 to 8 have 2,
            // 3, 5, 5, 5, 4, 3 and 2 outputs, 29 in all. Adding an output means creating the
            // Output and adding an entry here, and listing the Output in the Outputs.AddRange call
            // below as well.
            var cabOutputs = new List<CabinetOutput>
            {
                new CabinetOutput{Panel = inletCabinet1, Output = mainOutput1},
                new CabinetOutput{Panel = inletCabinet1, Output = mainOutput2},

                new CabinetOutput{Panel = inletCabinet2, Output = outputForInlet2Panel1},
                new CabinetOutput{Panel = inletCabinet2, Output = outputForInlet2Panel2},
                new CabinetOutput{Panel = inletCabinet2, Output = outputForInlet2Panel3},

                new CabinetOutput{Panel = inletCabinet3, Output = outputForInlet3Panel1},
                new CabinetOutput{Panel = inletCabinet3, Output = outputForInlet3Panel2},
                new CabinetOutput{Panel = inletCabinet3, Output = outputForInlet3Panel3},
                new CabinetOutput{Panel = inletCabinet3, Output = outputForInlet3Panel4},
                new CabinetOutput{Panel = inletCabinet3, Output = outputForInlet3Panel5},

                new CabinetOutput{Panel = inletCabinet4, Output = outputForInlet4Panel1},
                new CabinetOutput{Panel = inletCabinet4, Output = outputForInlet4Panel2},
                new CabinetOutput{Panel = inletCabinet4, Output = outputForInlet4Panel3},
                new CabinetOutput{Panel = inletCabinet4, Output = outputForInlet4Panel4},
                new CabinetOutput{Panel = inletCabinet4, Output = outputForInlet4Panel5},

                new CabinetOutput{Panel = inletCabinet5, Output = outputForInlet5Panel1},
                new CabinetOutput{Panel = inletCabinet5, Output = outputForInlet5Panel2},
                new CabinetOutput{Panel = inletCabinet5, Output = outputForInlet5Panel3},
                new CabinetOutput{Panel = inletCabinet5, Output = outputForInlet5Panel4},
                new CabinetOutput{Panel = inletCabinet5, Output = outputForInlet5Panel5},

                new CabinetOutput{Panel = inletCabinet6, Output = outputForInlet6Panel1},
                new CabinetOutput{Panel = inletCabinet6, Output = outputForInlet6Panel2},
                new CabinetOutput{Panel = inletCabinet6, Output = outputForInlet6Panel3},
                new CabinetOutput{Panel = inletCabinet6, Output = outputForInlet6Panel4},

                new CabinetOutput{Panel = inletCabinet7, Output = outputForInlet7Panel1},
                new CabinetOutput{Panel = inletCabinet7, Output = outputForInlet7Panel2},
                new CabinetOutput{Panel = inletCabinet7, Output = outputForInlet7Panel3},

                new CabinetOutput{Panel = inletCabinet8, Output = outputForInlet8Panel1},
                new CabinetOutput{Panel = inletCabinet8, Output = outputForInlet8Panel2}
            };

            // Sixteen links, two per inlet cabinet, all pointing at the same two Dimension
            // objects. EF therefore writes sixteen link rows but only two Dimension rows for them.
            var cabDimensions = new List<CabinetDimension>
            {
                new CabinetDimension{Panel = inletCabinet1, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet1, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet2, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet2, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet3, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet3, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet4, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet4, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet5, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet5, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet6, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet6, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet7, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet7, Dimension = portraitBoardPanel},

                new CabinetDimension{Panel = inletCabinet8, Dimension = panelDimension},
                new CabinetDimension{Panel = inletCabinet8, Dimension = portraitBoardPanel}
            }; 
            
            var outputForLine1Panel1 = new Output {CurrentValue = 250};
            var outputForLine1Panel2 = new Output {CurrentValue = 250};
            var outputForLine1Panel3 = new Output {CurrentValue = 250};
            var outputForLine1Panel4 = new Output {CurrentValue = 250};
            var outputForLine1Panel5 = new Output {CurrentValue = 250};
            var outputForLine1Panel6 = new Output {CurrentValue = 250};
            var outputForLine1Panel7 = new Output {CurrentValue = 250};
            var lineCabinet1 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-9-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForLine2Panel1 = new Output {CurrentValue = 630};
            var outputForLine2Panel2 = new Output {CurrentValue = 630};
            var outputForLine2Panel3 = new Output {CurrentValue = 250};
            var outputForLine2Panel4 = new Output {CurrentValue = 250};
            var outputForLine2Panel5 = new Output {CurrentValue = 250};
            var outputForLine2Panel6 = new Output {CurrentValue = 250};
            var lineCabinet2 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-10-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType
            };

            var outputForLine3Panel1Rail1 = new Output {CurrentValue = 250};
            var outputForLine3Panel2Rail1 = new Output {CurrentValue = 250};
            var outputForLine3Panel3Rail1 = new Output {CurrentValue = 250};
            var outputForLine3Panel1Rail2 = new Output {CurrentValue = 250};
            var outputForLine3Panel2Rail2 = new Output {CurrentValue = 250};
            var lineCabinet3 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-11-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType,
                ActiRailNumber = 2,
            };

            var outputForLine4Panel1Rail1 = new Output {CurrentValue = 630};
            var outputForLine4Panel2Rail1 = new Output {CurrentValue = 630};
            var outputForLine4Panel3Rail1 = new Output {CurrentValue = 250};
            var outputForLine4Panel4Rail1 = new Output {CurrentValue = 250};
            var outputForLine4Panel5Rail1 = new Output {CurrentValue = 250};
            var lineCabinet4 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-12-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType,
                ActiRailNumber = 2,
            };

            var lineCabinet5 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-13-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType,
                ActiRailNumber = 6
            };
            
            // The four sectional cabinets below all use the "Neighbor" relation. Either lookup
            // yields null if its name is missing.
            var neighborRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var remoteRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");

            // The mainOutput3 and mainOutput4 pair (two 630 outputs) belongs to sectional cabinet
            // 1 through sectionalCabinetOutputs, just as mainOutput1 and mainOutput2 belong to
            // inlet cabinet 1.
            var mainOutput3 = new Output {CurrentValue = 630};
            var mainOutput4 = new Output {CurrentValue = 630};
            var sectionalCabinet1 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СП-14-6-У3",
                Current = inputCurrent,
                ModulesAmountPerRail = 24,
                PanelType = panelType,
                SectionsRelation = neighborRelation
            };

            var outputForSection2Panel1 = new Output {CurrentValue = 250};
            var outputForSection2Panel2 = new Output {CurrentValue = 250};
            // Sectional cabinets 2 and 3 use the same settings as cabinet 1, written on one line.
            // Only cabinet 2 gets outputs, the two 250 outputs above.
            var sectionalCabinet2 = new SectionalCabinet
                {Frame = frame, Label = "ШЭ-СП-15-6-У3", Current = inputCurrent, ModulesAmountPerRail = 24, PanelType = panelType, SectionsRelation = neighborRelation};
            var sectionalCabinet3 = new SectionalCabinet
                {Frame = frame, Label = "ШЭ-СП-16-6-У3", Current = inputCurrent, ModulesAmountPerRail = 24, PanelType = panelType, SectionsRelation = neighborRelation};
            // The only sectional cabinet that sets ActiRailNumber; like cabinet 3 it has no output
            // links.
            var sectionalCabinet4 = new SectionalCabinet
                {
                    Frame = frame,
                    Label = "ШЭ-СП-17-6-У3",
                    Current = inputCurrent,
                    ModulesAmountPerRail = 24,
                    PanelType = panelType,
                    ActiRailNumber = 2,
                    SectionsRelation = neighborRelation
                };

            // Only sectional cabinets 1 and 2 appear here, with two outputs each. Cabinets 3 and 4
            // are tied to sizes only.
            var sectionalCabinetOutputs = new List<CabinetOutput>
            {
                new CabinetOutput{Panel = sectionalCabinet1, Output = mainOutput3},
                new CabinetOutput{Panel = sectionalCabinet1, Output = mainOutput4},

                new CabinetOutput {Panel = sectionalCabinet2, Output = outputForSection2Panel1},
                new CabinetOutput {Panel = sectionalCabinet2, Output = outputForSection2Panel2}
            };

            // Three size links per sectional cabinet, twelve rows in all, over four shared
            // Dimension objects. Cabinet 3's middle link uses the 800 x 400 busbar size, where the
            // others use the 1100 x 400 size.
            var sectionalCabinetDimensions = new List<CabinetDimension>
            {
                new CabinetDimension{Panel = sectionalCabinet1, Dimension = panelDimensionForSection},
                new CabinetDimension{Panel = sectionalCabinet1, Dimension = portraitBoardDimensionForSection},
                new CabinetDimension{Panel = sectionalCabinet1, Dimension = intervalBoardDimensionForSection},

                new CabinetDimension {Panel = sectionalCabinet2, Dimension = panelDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet2, Dimension = portraitBoardDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet2, Dimension = intervalBoardDimensionForSection},

                new CabinetDimension {Panel = sectionalCabinet3, Dimension = panelDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet3, Dimension = mainBusbarDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet3, Dimension = intervalBoardDimensionForSection},

                new CabinetDimension {Panel = sectionalCabinet4, Dimension = panelDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet4, Dimension = portraitBoardDimensionForSection},
                new CabinetDimension {Panel = sectionalCabinet4, Dimension = intervalBoardDimensionForSection}
            };

            // Twenty-three links: 7, 6, 5 and 5 outputs for line cabinets 1 to 4.
            var lineCabinetOutputs = new List<CabinetOutput>
            {
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel1},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel2},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel3},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel4},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel5},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel6},
                new CabinetOutput {Panel = lineCabinet1, Output = outputForLine1Panel7},

                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel1},
                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel2},
                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel3},
                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel4},
                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel5},
                new CabinetOutput {Panel = lineCabinet2, Output = outputForLine2Panel6},

                new CabinetOutput {Panel = lineCabinet3, Output = outputForLine3Panel1Rail1},
                new CabinetOutput {Panel = lineCabinet3, Output = outputForLine3Panel2Rail1},
                new CabinetOutput {Panel = lineCabinet3, Output = outputForLine3Panel3Rail1},
                new CabinetOutput {Panel = lineCabinet3, Output = outputForLine3Panel1Rail2},
                new CabinetOutput {Panel = lineCabinet3, Output = outputForLine3Panel2Rail2},

                new CabinetOutput {Panel = lineCabinet4, Output = outputForLine4Panel1Rail1},
                new CabinetOutput {Panel = lineCabinet4, Output = outputForLine4Panel2Rail1},
                new CabinetOutput {Panel = lineCabinet4, Output = outputForLine4Panel3Rail1},
                new CabinetOutput {Panel = lineCabinet4, Output = outputForLine4Panel4Rail1},
                new CabinetOutput {Panel = lineCabinet4, Output = outputForLine4Panel5Rail1}
            };

            // Line cabinets reuse the two inlet sizes (650 x 800 and 1050 x 400), not the
            // sectional ones. So changing panelDimension or portraitBoardPanel changes the sizes
            // of both inlet and line cabinets.
            var lineCabinetDimensions = new List<CabinetDimension>
            {
                new CabinetDimension {Panel = lineCabinet1, Dimension = panelDimension},
                new CabinetDimension {Panel = lineCabinet1, Dimension = portraitBoardPanel},
                                                                     
                new CabinetDimension {Panel = lineCabinet2, Dimension = panelDimension},
                new CabinetDimension {Panel = lineCabinet2, Dimension = portraitBoardPanel},
                                                                     
                new CabinetDimension {Panel = lineCabinet3, Dimension = panelDimension},
                new CabinetDimension {Panel = lineCabinet3, Dimension = portraitBoardPanel},
                                                                     
                new CabinetDimension {Panel = lineCabinet4, Dimension = panelDimension},
                new CabinetDimension {Panel = lineCabinet4, Dimension = portraitBoardPanel},

                new CabinetDimension {Panel = lineCabinet5, Dimension = panelDimension},
                new CabinetDimension {Panel = lineCabinet5, Dimension = portraitBoardPanel}

            };
            
            // From here on, objects are only registered with the context; the database sees
            // nothing until SaveChanges. Adding an entity also marks objects reachable through its
            // navigation properties as Added. Each object is still inserted only once, since the
            // context tracks it by reference.
            context.Frames.Add(frame);
            // All six Dimension objects are listed, including the four used only by sectional
            // cabinets.
            context.Dimensions.AddRange(new[] { panelDimension, portraitBoardPanel, panelDimensionForSection, portraitBoardDimensionForSection, intervalBoardDimensionForSection, mainBusbarDimensionForSection });
            context.Inputs.Add(oneWireInput);
            context.Inputs.Add(twoWireInput);
            // Lists all 56 Output objects: 29 for inlet cabinets, 23 for line cabinets and 4 for
            // sectional cabinets. The count must match the outputs placed in the three
            // CabinetOutput lists.
            context.Outputs.AddRange(new[]
            {
                mainOutput1, mainOutput2, outputForInlet2Panel1, outputForInlet2Panel2, outputForInlet2Panel3,
                outputForInlet3Panel1, outputForInlet3Panel2, outputForInlet3Panel3, outputForInlet3Panel4,
                outputForInlet3Panel5,
                outputForInlet4Panel1, outputForInlet4Panel2, outputForInlet4Panel3, outputForInlet4Panel4,
                outputForInlet4Panel5,
                outputForInlet5Panel1, outputForInlet5Panel2, outputForInlet5Panel3, outputForInlet5Panel4,
                outputForInlet5Panel5,
                outputForInlet6Panel1, outputForInlet6Panel2, outputForInlet6Panel3, outputForInlet6Panel4,
                outputForInlet7Panel1, outputForInlet7Panel2, outputForInlet7Panel3,
                outputForInlet8Panel1, outputForInlet8Panel2,
                outputForLine1Panel1, outputForLine1Panel2, outputForLine1Panel3, outputForLine1Panel4,
                outputForLine1Panel5, outputForLine1Panel6, outputForLine1Panel7,
                outputForLine2Panel1, outputForLine2Panel2, outputForLine2Panel3, outputForLine2Panel4,
                outputForLine2Panel5, outputForLine2Panel6,
                outputForLine3Panel1Rail1, outputForLine3Panel2Rail1, outputForLine3Panel3Rail1,
                outputForLine3Panel1Rail2, outputForLine3Panel2Rail2,
                outputForLine4Panel1Rail1, outputForLine4Panel2Rail1, outputForLine4Panel3Rail1,
                outputForLine4Panel4Rail1, outputForLine4Panel5Rail1,
                mainOutput3, mainOutput4, outputForSection2Panel1, outputForSection2Panel2
            });
            // Each cabinet kind goes into its own set, followed by its output and size links. The
            // links also reach the cabinets through their Panel property.
            context.InletCabinets.AddRange(new[]
                {inletCabinet1, inletCabinet2, inletCabinet3, inletCabinet4, inletCabinet5, inletCabinet6, inletCabinet7, inletCabinet8});
            // cabOutputs and cabDimensions hold the inlet links; the line and sectional links go
            // into the same two sets further down.
            context.CabinetOutputs.AddRange(cabOutputs);
            context.PanelDimensions.AddRange(cabDimensions);
            context.LineCabinets.AddRange(new[] { lineCabinet1, lineCabinet2, lineCabinet3, lineCabinet4, lineCabinet5 });
            context.CabinetOutputs.AddRange(lineCabinetOutputs);
            context.PanelDimensions.AddRange(lineCabinetDimensions);
            // The sectional cabinets are added after the inlet and line ones. The statement order
            // does not fix the insert order, because EF orders inserts by foreign-key dependencies
            // at save time.
            context.SectionalCabinets.AddRange(new []{sectionalCabinet1, sectionalCabinet2, sectionalCabinet3, sectionalCabinet4});
            context.CabinetOutputs.AddRange(sectionalCabinetOutputs);
            context.PanelDimensions.AddRange(sectionalCabinetDimensions);
            // One SaveChanges writes the whole graph, and EF runs it in a single transaction. If
            // any insert fails, none of this method's rows are stored.
            context.SaveChanges();
        }
    }
}
