/*
 * Seeds one product line of switchboard cabinets, all on the "Prisma Plus P" frame and rated
 * through the 800 current row: nine inlet cabinets, fourteen line cabinets and four sectional
 * cabinets. Each cabinet is tied to its outgoing feeders through CabinetOutput rows and to the
 * enclosure sizes it can be ordered in through CabinetDimension rows. Reference rows (frame,
 * sizes, mounting type, input counts, connection types, current, panel type, section relations)
 * are read back by name or value, so they must already be saved in the database before
 * CreatePanels80 runs. New Output, Input, Dimension and cabinet objects are built in memory and
 * linked by object reference, then registered with the context and written by one SaveChanges at
 * the end.
 */
using NkuSelector.Model;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace NkuSelector.Context.Initializer
{
    partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {
        /// <summary>
        /// Builds the whole entity graph from local variables and object references, not keys:
        /// Entity Framework fills in the foreign keys when SaveChanges inserts the rows, so nothing
        /// here needs an id. Lookups that use FirstOrDefault yield null when a row is missing, and
        /// that null is stored as an unset reference rather than failing at the lookup. The class
        /// derives from DropCreateDatabaseAlways, which drops and recreates the database each time
        /// the initializer runs, so these rows are rebuilt from scratch on every run.
        /// </summary>
        private static void CreatePanels80(NkuContext context)
        {
            //Frame
            var f = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            //Dimensions
            var d650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);
            // Only the floor-mounted type is looked up, because the two new sizes built below need
            // it. The sizes read from the table keep whatever mounting type they already have.
            var floorMounted = context.MountingType.FirstOrDefault(x => x.Name == "FloorMounted");
            // d950x400 and d650x400 are new rows, each 2000 high, not lookups. They are queued at
            // the Saving step with Dimensions.AddRange. Until SaveChanges runs, a LINQ query
            // against context.Dimensions goes to the database and will not find them.
            var d950x400 = new Dimension { Width = 950, Depth = 400, Height = 2000, MountingType = floorMounted };
            var d650x400 = new Dimension { Width = 650, Depth = 400, Height = 2000, MountingType = floorMounted };
            // d800x400 is used only by the sectional cabinets, and d800x800 and d1200x400 only by
            // the line cabinets. The remaining sizes go to inlet cabinets and, for d650x800 and
            // d650x400, to sectional cabinets as well.
            var d800x400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);
            var d1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            var d800x800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            var d1200x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);

            //InputsNumber
            var oneInput = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var twoInput = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");

            //ConnectionType
            var busbar = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // Unlike the other lookups, First throws InvalidOperationException when no "Wire" row
            // exists, so a missing wire connection type stops the seed at this line. A missing
            // "Busbar" row, by contrast, just leaves i2 without a connection type.
            var wire = context.InputConnectionTypes.First(x => x.Name == "Wire");

            //Current
            var i800 = context.Currents.FirstOrDefault(x => x.Value == 800);

            //PanelType
            var mainPanel = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            //Inputs
            var i1 = new Input { InputConnectionType = wire, InputsNumber = oneInput, Current = i800 };
            // i1 (wire) and i2 (busbar) are both single-input and both rated by i800. Each object
            // is shared by several cabinets, so it is saved as one row that all of those cabinets
            // point at. In the labels, cabinets marked ВК take i1 and those marked ВШ take i2, and
            // the sectional СК and СШ labels follow the same split.
            var i2 = new Input { InputConnectionType = busbar, InputsNumber = oneInput, Current = i800 };

            //Outputs
            var outputRubilnik1 = new Output { CurrentValue = 630 };
            // Each group of outputs belongs to the cabinet created right after it; here
            // outputRubilnik1 and outputRubilnik2 are p1's two 630 outputs. An Output carries only
            // a current value, and the link to a cabinet exists only through a CabinetOutput row
            // in the list further down.
            var outputRubilnik2 = new Output { CurrentValue = 630 };

            // Outputs are queued before their cabinet object exists. The order of Add calls does
            // not matter, because SaveChanges works out the insert order from the references
            // between entities.
            context.Outputs.AddRange(new[] { outputRubilnik1, outputRubilnik2 });

            //Panels
            var p1 = new InletCabinet { Frame = f, Label = "ШЭ-ВК-1-8-У3", Input = i1, ModulesAmountPerRail = 24, PanelType = mainPanel};

            // outputRubilnik3 and outputRubilnik4 are p2's pair of 630 outputs, matching p1's
            // pair.
            var outputRubilnik3 = new Output { CurrentValue = 630 };
            var outputRubilnik4 = new Output { CurrentValue = 630 };

            context.Outputs.AddRange(new[] { outputRubilnik3, outputRubilnik4 });
            // p2 differs from p1 only in its label and its input: it takes the busbar input i2
            // instead of the wire input i1.
            var p2 = new InletCabinet { Frame = f, Label = "ШЭ-ВШ-2-8-У3", Input = i2, ModulesAmountPerRail = 24, PanelType = mainPanel };

            //rub to parolochka
            var outputRubilnik6 = new Output { CurrentValue = 630 };
            // From p4 on, an inlet cabinet carries either one 630 output plus two 250 outputs (p4,
            // p6) or three 250 outputs (p8, p10).
            var outputParolochka1 = new Output { CurrentValue = 250 };
            var outputParolochka2 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new[] { outputRubilnik6, outputParolochka1, outputParolochka2 });
            // p4 reuses i1, the same Input object as p1, so both cabinets reference one Input row
            // rather than two equal copies.
            var p4 = new InletCabinet { Frame = f, Label = "ШЭ-ВК-3-8-У3", Input = i1, ModulesAmountPerRail = 24, PanelType = mainPanel };

            var outputRubilnik8 = new Output { CurrentValue = 630 };
            var outputParolochka3 = new Output { CurrentValue = 250 };
            var outputParolochka4 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new[] { outputRubilnik8, outputParolochka3, outputParolochka4 });
            // p6 mirrors p4 with the busbar input: it gets outputRubilnik8 at 630 plus
            // outputParolochka3 and outputParolochka4 at 250.
            var p6 = new InletCabinet { Frame = f, Label = "ШЭ-ВШ-4-8-У3", Input = i2, ModulesAmountPerRail = 24, PanelType = mainPanel };

            // The numbers in these variable names skip values. The CabinetOutput list alone
            // decides which cabinet an output belongs to, so the number in a name carries no
            // meaning for the data.
            var outputParolochka6 = new Output { CurrentValue = 250 };
            var outputParolochka7 = new Output { CurrentValue = 250 };
            var outputParolochka8 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new[] { outputParolochka6, outputParolochka7, outputParolochka8 });
            // p8 takes outputParolochka6 to outputParolochka8, three outputs at 250.
            var p8 = new InletCabinet { Frame = f, Label = "ШЭ-ВК-5-8-У3", Input = i1, ModulesAmountPerRail = 24, PanelType = mainPanel };

            var outputParolochka9 = new Output { CurrentValue = 250 };
            var outputParolochka10 = new Output { CurrentValue = 250 };
            var outputParolochka11 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new[] { outputParolochka9, outputParolochka10, outputParolochka11 });
            // p10 takes outputParolochka9 to outputParolochka11, three outputs at 250. It is the
            // last inlet cabinet that gets outputs.
            var p10 = new InletCabinet { Frame = f, Label = "ШЭ-ВШ-6-8-У3", Input = i2, ModulesAmountPerRail = 24, PanelType = mainPanel };
            // p14, p15 and p16 get no CabinetOutput rows; they differ from the others only in
            // label, input and sizes. p14 comes only in d650x400, p15 in the same three sizes as
            // p1 to p10, and p16 in d650x800 and d650x400.
            var p14 = new InletCabinet { Frame = f, Label = "ШЭ-ВК-7-8-У3", Input = i1, ModulesAmountPerRail = 24, PanelType = mainPanel };
            var p15 = new InletCabinet { Frame = f, Label = "ШЭ-ВК-8-8-У3", Input = i1, ModulesAmountPerRail = 24, PanelType = mainPanel };
            // The cableOutput list below has 16 rows: 2 each for p1 and p2, and 3 each for p4, p6,
            // p8 and p10. In panelDimensions each cabinet gets one row per size it can be ordered
            // in. The seven cabinets p1, p2, p4, p6, p8, p10 and p15 take d650x800, d950x400 and
            // d1050x400 each, giving 21 of its 24 rows; the other 3 come from p14 (1) and p16 (2).
            var p16 = new InletCabinet { Frame = f, Label = "ШЭ-ВШ-9-8-У3", Input = i2, ModulesAmountPerRail = 24, PanelType = mainPanel };

            //CableOutput
            var cableOutput = new List<CabinetOutput>
            {
                new CabinetOutput { Panel = p1, Output = outputRubilnik1 },
                new CabinetOutput { Panel = p1, Output = outputRubilnik2 },
                new CabinetOutput { Panel = p2, Output = outputRubilnik3 },
                new CabinetOutput { Panel = p2, Output = outputRubilnik4 },
                new CabinetOutput { Panel = p4, Output = outputRubilnik6 },
                new CabinetOutput { Panel = p4, Output = outputParolochka1 },
                new CabinetOutput { Panel = p4, Output = outputParolochka2 },
                new CabinetOutput { Panel = p6, Output = outputRubilnik8 },
                new CabinetOutput { Panel = p6, Output = outputParolochka3 },
                new CabinetOutput { Panel = p6, Output = outputParolochka4 },
                new CabinetOutput { Panel = p8, Output = outputParolochka6 },
                new CabinetOutput { Panel = p8, Output = outputParolochka7 },
                new CabinetOutput { Panel = p8, Output = outputParolochka8 },
                new CabinetOutput { Panel = p10, Output = outputParolochka9 },
                new CabinetOutput { Panel = p10, Output = outputParolochka10 },
                new CabinetOutput { Panel = p10, Output = outputParolochka11 },
            };

            //PanelDimensions
            var panelDimensions = new List<CabinetDimension>
            {
                new CabinetDimension { Panel = p1, Dimension = d650x800 },
                new CabinetDimension { Panel = p1, Dimension = d950x400 },
                new CabinetDimension { Panel = p1, Dimension = d1050x400 },

                new CabinetDimension { Panel = p2, Dimension = d650x800 },
                new CabinetDimension { Panel = p2, Dimension = d950x400 },
                new CabinetDimension { Panel = p2, Dimension = d1050x400 },

                new CabinetDimension { Panel = p4, Dimension = d650x800 },
                new CabinetDimension { Panel = p4, Dimension = d950x400 },
                new CabinetDimension { Panel = p4, Dimension = d1050x400 },

                new CabinetDimension { Panel = p6, Dimension = d650x800 },
                new CabinetDimension { Panel = p6, Dimension = d950x400 },
                new CabinetDimension { Panel = p6, Dimension = d1050x400 },
                
                new CabinetDimension { Panel = p8, Dimension = d650x800 },
                new CabinetDimension { Panel = p8, Dimension = d950x400 },
                new CabinetDimension { Panel = p8, Dimension = d1050x400 },

                new CabinetDimension { Panel = p10, Dimension = d650x800 },
                new CabinetDimension { Panel = p10, Dimension = d950x400 },
                new CabinetDimension { Panel = p10, Dimension = d1050x400 },
                
                new CabinetDimension { Panel = p14, Dimension = d650x400 },
                
                new CabinetDimension { Panel = p15, Dimension = d650x800 },
                new CabinetDimension { Panel = p15, Dimension = d950x400 },
                new CabinetDimension { Panel = p15, Dimension = d1050x400 },
                
                new CabinetDimension { Panel = p16, Dimension = d650x800 },
                new CabinetDimension { Panel = p16, Dimension = d650x400 },
            };

            //LinePanel
            /////LineCabinet
            var outputShina1 = new Output { CurrentValue = 250 };
            // The line-cabinet outputs follow the same rule: each block belongs to the LineCabinet
            // declared right after it. p17 gets outputShina1 to outputShina6, all six at 250.
            var outputShina2 = new Output { CurrentValue = 250 };
            var outputShina3 = new Output { CurrentValue = 250 };
            var outputShina4 = new Output { CurrentValue = 250 };
            var outputShina5 = new Output { CurrentValue = 250 };
            var outputShina6 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new[] { outputShina1,
            outputShina2,
            outputShina3,
            outputShina4,
            outputShina5,
            outputShina6
         });

            // Line cabinets take a Current (i800) in place of an Input. p17 to p21 leave
            // ActiRailNumber unset, so it keeps the default of its type, while p22 onward set it
            // explicitly.
            var p17 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-10-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel };

            // p18's block, outputShina7 to outputShina12, holds one output at 630 and five at 250.
            var outputShina7 = new Output { CurrentValue = 630 };
            var outputShina8 = new Output { CurrentValue = 250 };
            var outputShina9 = new Output { CurrentValue = 250 };
            var outputShina10 = new Output { CurrentValue = 250 };
            var outputShina11 = new Output { CurrentValue = 250 };
            var outputShina12 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { outputShina7,
            outputShina8,
            outputShina9,
            outputShina10,
            outputShina11,
            outputShina12
         });

            var p18 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-11-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel };

            // p19's block, outputShina13 to outputShina18, holds two outputs at 630 and four at
            // 250.
            var outputShina13 = new Output { CurrentValue = 630 };
            var outputShina14 = new Output { CurrentValue = 630 };
            var outputShina15 = new Output { CurrentValue = 250 };
            var outputShina16 = new Output { CurrentValue = 250 };
            var outputShina17 = new Output { CurrentValue = 250 };
            var outputShina18 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { outputShina13,
            outputShina14,
            outputShina15,
            outputShina16,
            outputShina17,
            outputShina18
         });

            var p19 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-12-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel };
            // The numbering jumps from 18 to 22 here and from 26 to 29 below, which changes
            // nothing in the data. A new output also needs its own CabinetOutput row in
            // cableOutput2; otherwise it is saved without any cabinet.
            var outputShina22 = new Output { CurrentValue = 630 };
            var outputShina23 = new Output { CurrentValue = 630 };
            var outputShina24 = new Output { CurrentValue = 630 };
            var outputShina25 = new Output { CurrentValue = 250 };
            var outputShina26 = new Output { CurrentValue = 250 };

            // p20 takes outputShina22 to outputShina26: three outputs at 630 and two at 250.
            context.Outputs.AddRange(new[] {
            outputShina22,
            outputShina23,
            outputShina24,
            outputShina25,
            outputShina26
         });

            var p20 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-13-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel };
            // p21 takes outputShina29 to outputShina33: four outputs at 630 and one at 250.
            var outputShina29 = new Output { CurrentValue = 630 };
            var outputShina30 = new Output { CurrentValue = 630 };
            var outputShina31 = new Output { CurrentValue = 630 };
            var outputShina32 = new Output { CurrentValue = 630 };
            var outputShina33 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina29,
            outputShina30,
            outputShina31,
            outputShina32,
            outputShina33
         });
            var p21 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-14-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel };
            // p22 takes outputShina34 to outputShina38, five outputs at 250.
            var outputShina34 = new Output { CurrentValue = 250 };
            var outputShina35 = new Output { CurrentValue = 250 };
            var outputShina36 = new Output { CurrentValue = 250 };
            var outputShina37 = new Output { CurrentValue = 250 };
            var outputShina38 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina34,
            outputShina35,
            outputShina36,
            outputShina37,
            outputShina38
         });
            // ActiRailNumber is 2 for p22 through p26, then 3 for p27, 6 for p28, 4 for p29 and 3
            // for p30.
            var p22 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-15-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 2 };
            // p23 takes outputShina39 to outputShina43: one output at 630 and four at 250.
            var outputShina39 = new Output { CurrentValue = 630 };
            var outputShina40 = new Output { CurrentValue = 250 };

            var outputShina41 = new Output { CurrentValue = 250 };
            var outputShina42 = new Output { CurrentValue = 250 };
            var outputShina43 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina39,
            outputShina40,
            outputShina41,
            outputShina42,
            outputShina43
         });
            var p23 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-16-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 2 };
            // p24 takes outputShina44 to outputShina48: two outputs at 630 and three at 250.
            var outputShina44 = new Output { CurrentValue = 630 };
            var outputShina45 = new Output { CurrentValue = 630 };
            var outputShina46 = new Output { CurrentValue = 250 };
            var outputShina47 = new Output { CurrentValue = 250 };
            var outputShina48 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina44,
            outputShina45,
            outputShina46,
            outputShina47,
            outputShina48
         });
            var p24 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-17-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 2 };
            // p25 takes outputShina49 to outputShina52: three outputs at 630 and one at 250.
            var outputShina49 = new Output { CurrentValue = 630 };
            var outputShina50 = new Output { CurrentValue = 630 };
            var outputShina51 = new Output { CurrentValue = 630 };
            var outputShina52 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina49,
            outputShina50,
            outputShina51,
            outputShina52
         });
            var p25 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-18-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 2 };
            // p26 takes outputShina53 to outputShina56, all four at 630.
            var outputShina53 = new Output { CurrentValue = 630 };
            var outputShina54 = new Output { CurrentValue = 630 };
            var outputShina55 = new Output { CurrentValue = 630 };
            var outputShina56 = new Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] {
            outputShina53,
            outputShina54,
            outputShina55,
            outputShina56
         });
            var p26 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-19-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 2 };
            // p27 takes outputShina57 to outputShina59, all three at 630.
            var outputShina57 = new Output { CurrentValue = 630 };
            var outputShina58 = new Output { CurrentValue = 630 };
            var outputShina59 = new Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] {
            outputShina57,
            outputShina58,
            outputShina59
         });
            var p27 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-20-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 3 };
            // p28 is declared with no block of its own, and cableOutput2 has no row for it. It is
            // therefore saved with only its two sizes and no outputs.
            var p28 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-21-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 6 };
            // p29 takes outputShina60 and outputShina61, both at 250.
            var outputShina60 = new Output { CurrentValue = 250 };
            var outputShina61 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina60,
            outputShina61
         });
            var p29 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-22-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 4 };
            // This block of three 250 outputs belongs to p30, declared just below; cableOutput2
            // links outputShina62 to outputShina64 to it.
            var outputShina62 = new Output { CurrentValue = 250 };
            var outputShina63 = new Output { CurrentValue = 250 };
            var outputShina64 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] {
            outputShina62,
            outputShina63,
         });
            // The cableOutput2 list below holds 59 rows. The per-cabinet counts are p17 to p19
            // with 6 each, p20 to p24 with 5 each, p25 and p26 with 4 each, p27 with 3, p29 with 2
            // and p30 with 3.
            var p30 = new LineCabinet { Frame = f, Label = "ШЭ-ЛП-23-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, ActiRailNumber = 3 };
            var cableOutput2 = new List<CabinetOutput> {
            new CabinetOutput { Panel = p17, Output = outputShina1 },
            new CabinetOutput {Panel = p17, Output=outputShina2 },
            new CabinetOutput { Panel = p17, Output = outputShina3 },
            new CabinetOutput {Panel = p17, Output=outputShina4 },
            new CabinetOutput {Panel = p17, Output=outputShina5 },
            new CabinetOutput {Panel = p17, Output=outputShina6 },

            new CabinetOutput {Panel = p18, Output=outputShina7 },
            new CabinetOutput {Panel = p18, Output=outputShina8 },
            new CabinetOutput {Panel = p18, Output=outputShina9 },
            new CabinetOutput {Panel = p18, Output=outputShina10 },
            new CabinetOutput {Panel = p18, Output=outputShina11 },
            new CabinetOutput {Panel = p18, Output=outputShina12 },

            new CabinetOutput {Panel = p19, Output=outputShina13 },
            new CabinetOutput {Panel = p19, Output=outputShina14 },
            new CabinetOutput {Panel = p19, Output=outputShina15 },
            new CabinetOutput {Panel = p19, Output=outputShina16 },
            new CabinetOutput {Panel = p19, Output=outputShina17 },
            new CabinetOutput {Panel = p19, Output=outputShina18 },

            new CabinetOutput {Panel = p20, Output=outputShina22 },
            new CabinetOutput {Panel = p20, Output=outputShina23 },
            new CabinetOutput { Panel = p20, Output = outputShina24 },
            new CabinetOutput { Panel = p20, Output = outputShina25 },
            new CabinetOutput { Panel = p20, Output = outputShina26 },

            new CabinetOutput { Panel = p21, Output = outputShina29 },
            new CabinetOutput { Panel = p21, Output = outputShina30 },
            new CabinetOutput { Panel = p21, Output = outputShina31 },
            new CabinetOutput { Panel = p21, Output = outputShina32 },
            new CabinetOutput { Panel = p21, Output = outputShina33 },

            new CabinetOutput { Panel = p22, Output = outputShina34 },
            new CabinetOutput { Panel = p22, Output = outputShina35 },
            new CabinetOutput { Panel = p22, Output = outputShina36 },
            new CabinetOutput { Panel = p22, Output = outputShina37 },
            new CabinetOutput { Panel = p22, Output = outputShina38 },

            new CabinetOutput { Panel = p23, Output = outputShina39 },
            new CabinetOutput { Panel = p23, Output = outputShina40 },
            new CabinetOutput { Panel = p23, Output = outputShina41 },
            new CabinetOutput { Panel = p23, Output = outputShina42 },
            new CabinetOutput { Panel = p23, Output = outputShina43 },

            new CabinetOutput { Panel = p24, Output = outputShina44 },
            new CabinetOutput { Panel = p24, Output = outputShina45 },
            new CabinetOutput { Panel = p24, Output = outputShina46 },
            new CabinetOutput { Panel = p24, Output = outputShina47 },
            new CabinetOutput { Panel = p24, Output = outputShina48 },

            new CabinetOutput { Panel = p25, Output = outputShina49 },
            new CabinetOutput { Panel = p25, Output = outputShina50 },
            new CabinetOutput { Panel = p25, Output = outputShina51 },
            new CabinetOutput { Panel = p25, Output = outputShina52 },

            new CabinetOutput { Panel = p26, Output = outputShina53 },
            new CabinetOutput { Panel = p26, Output = outputShina54 },
            new CabinetOutput { Panel = p26, Output = outputShina55 },
            new CabinetOutput { Panel = p26, Output = outputShina56 },

            new CabinetOutput { Panel = p27, Output = outputShina57 },
            new CabinetOutput { Panel = p27, Output = outputShina58 },
            new CabinetOutput { Panel = p27, Output = outputShina59 },

            new CabinetOutput { Panel = p29, Output = outputShina60 },
            new CabinetOutput { Panel = p29, Output = outputShina61 },

            new CabinetOutput { Panel = p30, Output = outputShina62 },
            new CabinetOutput { Panel = p30, Output = outputShina63 },
            new CabinetOutput { Panel = p30, Output = outputShina64 },
         };
            // Every line cabinet comes in the same two enclosure sizes, d800x800 and d1200x400. These are
            // found by lookup, so a missing row gives a CabinetDimension with a null dimension.
            var panelDimensions2 = new List<CabinetDimension>
            {
                new CabinetDimension { Panel = p17, Dimension = d800x800 },
                new CabinetDimension { Panel = p17, Dimension = d1200x400 },

                new CabinetDimension { Panel = p18, Dimension = d800x800 },
                new CabinetDimension { Panel = p18, Dimension = d1200x400 },

                new CabinetDimension { Panel = p19, Dimension = d800x800 },
                new CabinetDimension { Panel = p19, Dimension = d1200x400 },

                new CabinetDimension { Panel = p20, Dimension = d800x800 },
                new CabinetDimension { Panel = p20, Dimension = d1200x400 },

                new CabinetDimension { Panel = p21, Dimension = d800x800 },
                new CabinetDimension { Panel = p21, Dimension = d1200x400 },

                new CabinetDimension { Panel = p22, Dimension = d800x800 },
                new CabinetDimension { Panel = p22, Dimension = d1200x400 },

                new CabinetDimension { Panel = p23, Dimension = d800x800 },
                new CabinetDimension { Panel = p23, Dimension = d1200x400 },

                new CabinetDimension { Panel = p24, Dimension = d800x800 },
                new CabinetDimension { Panel = p24, Dimension = d1200x400 },

                new CabinetDimension { Panel = p25, Dimension = d800x800 },
                new CabinetDimension { Panel = p25, Dimension = d1200x400 },

                new CabinetDimension { Panel = p26, Dimension = d800x800 },
                new CabinetDimension { Panel = p26, Dimension = d1200x400 },

                new CabinetDimension { Panel = p27, Dimension = d800x800 },
                new CabinetDimension { Panel = p27, Dimension = d1200x400 },

                new CabinetDimension { Panel = p28, Dimension = d800x800 },
                new CabinetDimension { Panel = p28, Dimension = d1200x400 },

                new CabinetDimension { Panel = p29, Dimension = d800x800 },
                new CabinetDimension { Panel = p29, Dimension = d1200x400 },

                new CabinetDimension { Panel = p30, Dimension = d800x800 },
                new CabinetDimension { Panel = p30, Dimension = d1200x400 },
            };

            //SectionalCabinet///////////
            var neighbor = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            // neighbor and remote are read by name from SectionsRelations; a missing row leaves
            // SectionsRelation null on the cabinets that use it.
            var remote = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");
            // p31 is the only one of the four sectional cabinets with the Neighbor relation and
            // the only one without an Input. p32 to p34 use Remote and carry i1 or i2 in addition
            // to Current, so they share the same Input rows as the inlet cabinets.
            var p31 = new SectionalCabinet { Frame = f, Label = "ШЭ-С-24-8-У3", Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, SectionsRelation = neighbor };
            var p32 = new SectionalCabinet { Frame = f, Label = "ШЭ-СК-25-8-У3", Input = i1, Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, SectionsRelation = remote };
            var p33 = new SectionalCabinet { Frame = f, Label = "ШЭ-СК-26-8-У3", Input = i1, Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, SectionsRelation = remote };
            var p34 = new SectionalCabinet { Frame = f, Label = "ШЭ-СШ-27-8-У3", Input = i2, Current = i800, ModulesAmountPerRail = 24, PanelType = mainPanel, SectionsRelation = remote };

            // Sectional cabinets get no feeder rows, only enclosure sizes. p32 comes in the single
            // new size d650x400.
            var panelDimensions3 = new List<CabinetDimension>
            {
                new CabinetDimension { Panel = p31, Dimension = d650x800 },
                new CabinetDimension { Panel = p31, Dimension = d800x400 },

                new CabinetDimension { Panel = p32, Dimension = d650x400 },

                new CabinetDimension { Panel = p33, Dimension = d650x800 },
                new CabinetDimension { Panel = p33, Dimension = d800x400 },

                new CabinetDimension { Panel = p34, Dimension = d650x800 },
                new CabinetDimension { Panel = p34, Dimension = d800x400 },
            };

            //Saving
            context.Dimensions.AddRange(new[] { d650x400, d950x400 });

            // i1 and i2 are added explicitly, and they are also reachable from the cabinets added
            // later. This still yields one row each, because the context tracks a given object
            // only once.
            context.Inputs.Add(i1);
            context.Inputs.Add(i2);

            // Each cabinet object goes into the set for its own class. These Add calls do not set
            // the insert order: SaveChanges derives it from the references, so join rows are
            // written after the cabinets, outputs and sizes they point at.
            context.InletCabinets.AddRange(new[] { p1, p2, p4, p6, p8, p10, p14, p15, p16 });

            // cableOutput and panelDimensions hold only inlet-cabinet rows. They go into the same
            // CabinetOutputs and PanelDimensions sets that the line and sectional cabinet rows use
            // below.
            context.CabinetOutputs.AddRange(cableOutput);
            context.PanelDimensions.AddRange(panelDimensions);

            context.LineCabinets.AddRange(new[] {
            p17,
            p18,
            p19,
            p20,
            p21,
            p22,
            p23,
            p24,
            p25,
            p26,
            p27,
            p28,
            p29,
            p30,
         });
            // cableOutput2 links the line cabinets to their outputs. The Output objects in it were
            // queued block by block above.
            context.CabinetOutputs.AddRange(cableOutput2);
            context.PanelDimensions.AddRange(panelDimensions2);

            // The sectional cabinets have only size rows, so no CabinetOutputs call follows for
            // them.
            context.SectionalCabinets.AddRange(new[] { p31, p32, p33, p34 });
            context.PanelDimensions.AddRange(panelDimensions3);

            // A single SaveChanges writes everything queued above. If any insert fails, the call
            // throws, and because Entity Framework runs SaveChanges in a transaction, none of this
            // method's rows are kept.
            context.SaveChanges();
        }
    }
}
