/*
 * Seeds the database with a fixed set of twenty-eight cabinets: nine inlet, fifteen line and four
 * sectional, all on one frame and one panel type. CreatePanels100 first queries lookup rows that
 * must already be saved: the frame, seven width/depth dimensions, input counts, connection types,
 * a 1000 current, the panel type and section relations. It then builds cabinet, input and output
 * objects in memory and ties them together through CabinetOutput and CabinetDimension link
 * objects. Outputs are added to the context as they are created, while inputs, cabinets and links
 * are added near the end, and a single SaveChanges writes everything. The class derives from
 * DropCreateDatabaseAlways, so in EF6 the database is dropped and rebuilt whenever the initializer
 * runs, and this data is recreated each time.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Model = NkuSelector.Model;

namespace NkuSelector.Context.Initializer
{
    partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {

        /// <summary>
        /// Works only through the context argument and keeps no state of its own. Its effect is the
        /// set of rows written by the final SaveChanges. It does not check for existing labels, so
        /// running it twice against the same database would insert a second copy of every cabinet,
        /// input, output and link.
        /// </summary>
        private static void CreatePanels100(NkuContext context)
        {
            // Each lookup here is a database query, so rows that were only added to the context
            // and not yet saved are not found. FirstOrDefault yields null when nothing matches.
            // That null is then assigned to the navigation properties below instead of stopping
            // the method, so a missing row shows up, if at all, only when SaveChanges runs.
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");
            // Dimensions are matched on Width and Depth alone. If several rows share a pair,
            // FirstOrDefault takes whichever the database returns first, since no ordering is
            // given. Each of the seven fetched dimension objects is reused by many cabinets below,
            // and because they come from a query they are tracked as existing rows, not new ones.
            var cabinetDimension650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);
            var cabinetDimension650x400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            var cabinetDimension950x400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            var cabinetDimension1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            var cabinetDimension800x800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            var cabinetDimension1200x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            var cabinetDimension800x400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);

            // Input-count and connection-type rows are matched by their Name text. These strings
            // must equal the seeded names exactly, as far as the database comparison is concerned.
            var inputsNumberOne = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var inputsNumberTwo = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");
            var inputConnectionTypeBusbar = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // Unlike every other lookup here, First throws InvalidOperationException when no Wire
            // row exists. The method stops at this point rather than continuing with a null.
            var inputConnectionTypeWire = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // The row with value 1000 serves both as the current of both Input objects and as the
            // Current of every line and sectional cabinet.
            var current1000 = context.Currents.FirstOrDefault(x => x.Value == 1000);
            // The same MainPanel row is assigned to all twenty-eight cabinets, just as the same
            // frame object is.
            var panelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // input1 pairs the Wire connection with one input at 1000. This single object is
            // assigned to seven cabinets (1, 3, 5, 7, 8, 26 and 27), so only one Input row is
            // inserted and all seven point at it. Changing it changes all of them.
            var input1 = new Model.Input
            {
                InputConnectionType = inputConnectionTypeWire,
                InputsNumber = inputsNumberOne,
                Current = current1000
            };
            // input2 is the Busbar counterpart of input1 and is shared by cabinets 2, 4, 6, 9 and
            // 28, again as one row.
            var input2 = new Model.Input
            {
                InputConnectionType = inputConnectionTypeBusbar,
                InputsNumber = inputsNumberOne,
                Current = current1000
            };
            // Each output block is created just before the cabinet it is later linked to; output1
            // goes with cabinetWith1. An Output carries only a current value. The cabinet it
            // belongs to is recorded only through the CabinetOutput lists further down.
            var output1 = new Model.Output { CurrentValue = 800 };
            // Outputs are added to the context at once, while cabinets wait until the end. This
            // order does not matter, because nothing is written until SaveChanges, which inserts
            // all Added entities together.
            context.Outputs.AddRange(new[] { output1 });

            // The inlet cabinets set Input and no Current, unlike the line cabinets. Every cabinet
            // in this method has ModulesAmountPerRail 24. The single 800 output and three
            // dimension choices of this cabinet are attached through the link lists below.
            var cabinetWith1 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-1-10-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Single 800 output for cabinetWith2.
            var output2 = new Model.Output { CurrentValue = 800 };
            context.Outputs.AddRange(new[] { output2 });

            // Same shape as cabinetWith1 but with input2. Cabinets 1 to 6 alternate input1 and
            // input2, and their labels alternate in the same pattern.
            var cabinetWith2 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-2-10-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Two 630 outputs, both later linked to cabinetWith3.
            var output3 = new Model.Output { CurrentValue = 630 };
            var output4 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output3, output4 });

            var cabinetWith3 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-3-10-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Two 630 outputs for cabinetWith4.
            var output5 = new Model.Output { CurrentValue = 630 };
            var output6 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output5, output6 });

            var cabinetWith4 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-4-10-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Three 250 outputs for cabinetWith5.
            var output7 = new Model.Output { CurrentValue = 250 };
            var output8 = new Model.Output { CurrentValue = 250 };
            var output9 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output7, output8, output9 });

            var cabinetWith5 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-5-10-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Three 250 outputs for cabinetWith6. This is the last output block among the inlet
            // cabinets.
            var output10 = new Model.Output { CurrentValue = 250 };
            var output11 = new Model.Output { CurrentValue = 250 };
            var output12 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output10, output11, output12 });

            var cabinetWith6 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-6-10-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Cabinets 7, 8 and 9 have no output block and appear in no CabinetOutput entry, so
            // they are saved with dimensions only. cabinetWith7 gets just one dimension, 650x400.
            var cabinetWith7 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-7-10-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // cabinetWith8 uses input1 and gets the same three dimensions as cabinets 1 to 6.
            var cabinetWith8 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-8-10-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // cabinetWith9 uses input2 and gets 650x800 and 650x400, a pair no other inlet cabinet
            // has.
            var cabinetWith9 = new Model.InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-9-10-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };

            // Each link object joins one cabinet to one output, so a cabinet appears once per
            // output. Twelve links cover outputs 1 to 12 over cabinets 1 to 6: 1 + 1 + 2 + 2 + 3 +
            // 3 = 12. Each output object appears in exactly one link, so no output is shared
            // between cabinets.
            var newCabinetOutputs12345Cells = new List<Model.CabinetOutput>
            {
                new Model.CabinetOutput{Panel = cabinetWith1, Output = output1 },
                new Model.CabinetOutput{Panel = cabinetWith2, Output = output2 },
                new Model.CabinetOutput{Panel = cabinetWith3, Output = output3 },
                new Model.CabinetOutput{Panel = cabinetWith3, Output = output4 },
                new Model.CabinetOutput{Panel = cabinetWith4, Output = output5 },
                new Model.CabinetOutput{Panel = cabinetWith4, Output = output6 },
                new Model.CabinetOutput{Panel = cabinetWith5, Output = output7 },
                new Model.CabinetOutput{Panel = cabinetWith5, Output = output8 },
                new Model.CabinetOutput{Panel = cabinetWith5, Output = output9 },
                new Model.CabinetOutput{Panel = cabinetWith6, Output = output10 },
                new Model.CabinetOutput{Panel = cabinetWith6, Output = output11 },
                new Model.CabinetOutput{Panel = cabinetWith6, Output = output12 }
            };

            // This list holds the dimension choices for all nine inlet cabinets, 24 links in all.
            // Cabinets 1 to 6 and 8 each get 650x800, 950x400 and 1050x400 (7 × 3 = 21). Cabinet 7
            // gets 650x400 and cabinet 9 gets 650x800 and 650x400, giving 21 + 1 + 2 = 24.
            var cabinetDimensions1234Cells = new List<Model.CabinetDimension>
            {
                new Model.CabinetDimension{Panel = cabinetWith1, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith1, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith1, Dimension = cabinetDimension1050x400 },
                new Model.CabinetDimension{Panel = cabinetWith2, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith2, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith2, Dimension = cabinetDimension1050x400 },
                new Model.CabinetDimension{Panel = cabinetWith3, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith3, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith3, Dimension = cabinetDimension1050x400 },
                new Model.CabinetDimension{Panel = cabinetWith4, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith4, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith4, Dimension = cabinetDimension1050x400 },
                new Model.CabinetDimension{Panel = cabinetWith5, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith5, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith5, Dimension = cabinetDimension1050x400 },

                new Model.CabinetDimension{Panel = cabinetWith6, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith6, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith6, Dimension = cabinetDimension1050x400 },

                new Model.CabinetDimension{Panel = cabinetWith7, Dimension = cabinetDimension650x400 },

                new Model.CabinetDimension{Panel = cabinetWith8, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith8, Dimension = cabinetDimension950x400 },
                new Model.CabinetDimension{Panel = cabinetWith8, Dimension = cabinetDimension1050x400 },

                new Model.CabinetDimension{Panel = cabinetWith9, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith9, Dimension = cabinetDimension650x400 }
            };

            // Six 250 outputs for cabinetWith10, the largest block of equal values in the method.
            var output13 = new Model.Output { CurrentValue = 250 };
            var output14 = new Model.Output { CurrentValue = 250 };
            var output15 = new Model.Output { CurrentValue = 250 };
            var output16 = new Model.Output { CurrentValue = 250 };
            var output17 = new Model.Output { CurrentValue = 250 };
            var output18 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output13, output14, output15, output16, output17, output18 });

            // Line cabinets set Current directly and no Input. Cabinets 10 to 15 leave
            // ActiRailNumber at its default. From cabinetWith16 on it is set: 2 for cabinets 16 to
            // 20, 3 for 21 and 6 for 22. It is left unset again for 23 and 24.
            var cabinetWith10 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-10-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Block for cabinetWith11: one 630 and five 250, six outputs in all.
            var output19 = new Model.Output { CurrentValue = 630 };
            var output20 = new Model.Output { CurrentValue = 250 };
            var output21 = new Model.Output { CurrentValue = 250 };
            var output22 = new Model.Output { CurrentValue = 250 };
            var output23 = new Model.Output { CurrentValue = 250 };
            var output24 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output19, output20, output21, output22, output23, output24 });

            var cabinetWith11 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-11-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // output26 is declared before output25, but both are 630 and both are linked to
            // cabinetWith12. The declaration order changes nothing; only the CabinetOutput pairing
            // counts. The block is two 630 and four 250.
            var output26 = new Model.Output { CurrentValue = 630 };
            var output25 = new Model.Output { CurrentValue = 630 };
            var output27 = new Model.Output { CurrentValue = 250 };
            var output28 = new Model.Output { CurrentValue = 250 };
            var output29 = new Model.Output { CurrentValue = 250 };
            var output30 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output25, output26, output27, output28, output29, output30 });

            var cabinetWith12 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-12-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };

            // Again declared out of order with equal 630 values. cabinetWith13 gets three 630 and
            // two 250.
            var output32 = new Model.Output { CurrentValue = 630 };
            var output31 = new Model.Output { CurrentValue = 630 };
            var output33 = new Model.Output { CurrentValue = 630 };
            var output34 = new Model.Output { CurrentValue = 250 };
            var output35 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output31, output32, output33, output34, output35 });

            var cabinetWith13 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-13-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // cabinetWith14: four 630 and one 250.
            var output36 = new Model.Output { CurrentValue = 630 };
            var output37 = new Model.Output { CurrentValue = 630 };
            var output38 = new Model.Output { CurrentValue = 630 };
            var output39 = new Model.Output { CurrentValue = 630 };
            var output40 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output36, output37, output38, output39, output40 });

            var cabinetWith14 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-14-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // cabinetWith15: five 630, the highest total current of any output block here.
            var output41 = new Model.Output { CurrentValue = 630 };
            var output42 = new Model.Output { CurrentValue = 630 };
            var output43 = new Model.Output { CurrentValue = 630 };
            var output44 = new Model.Output { CurrentValue = 630 };
            var output45 = new Model.Output { CurrentValue = 630 };

            context.Outputs.AddRange(new[] { output41, output42, output43, output44, output45 });

            var cabinetWith15 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-15-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // cabinetWith16: five 250.
            var output46 = new Model.Output { CurrentValue = 250 };
            var output47 = new Model.Output { CurrentValue = 250 };
            var output48 = new Model.Output { CurrentValue = 250 };
            var output49 = new Model.Output { CurrentValue = 250 };
            var output50 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output46, output47, output48, output49, output50 });

            // First cabinet with ActiRailNumber set. Cabinets 16 to 20 share the value 2 while
            // their output mixes differ.
            var cabinetWith16 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-16-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // cabinetWith17: one 630 and four 250.
            var output51 = new Model.Output { CurrentValue = 630 };
            var output52 = new Model.Output { CurrentValue = 250 };
            var output53 = new Model.Output { CurrentValue = 250 };
            var output54 = new Model.Output { CurrentValue = 250 };
            var output55 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output51, output52, output53, output54, output55 });

            var cabinetWith17 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-17-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // cabinetWith18: two 630 and three 250.
            var output56 = new Model.Output { CurrentValue = 630 };
            var output57 = new Model.Output { CurrentValue = 630 };
            var output58 = new Model.Output { CurrentValue = 250 };
            var output59 = new Model.Output { CurrentValue = 250 };
            var output60 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output56, output57, output58, output59, output60 });

            var cabinetWith18 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-18-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // cabinetWith19: three 630 and one 250. From here the blocks shrink as the share of
            // 630 outputs grows.
            var output61 = new Model.Output { CurrentValue = 630 };
            var output62 = new Model.Output { CurrentValue = 630 };
            var output63 = new Model.Output { CurrentValue = 630 };
            var output64 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new[] { output61, output62, output63, output64 });

            var cabinetWith19 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-19-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // cabinetWith20: four 630.
            var output65 = new Model.Output { CurrentValue = 630 };
            var output66 = new Model.Output { CurrentValue = 630 };
            var output67 = new Model.Output { CurrentValue = 630 };
            var output68 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output65, output66, output67, output68 });

            var cabinetWith20 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-20-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // cabinetWith21: three 630.
            var output69 = new Model.Output { CurrentValue = 630 };
            var output70 = new Model.Output { CurrentValue = 630 };
            var output71 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output69, output70, output71 });

            // ActiRailNumber 3, set for this cabinet only.
            var cabinetWith21 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-21-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };
            // cabinetWith22 has no output block before it and no CabinetOutput entry, so it is
            // saved with dimensions only. Its ActiRailNumber of 6 is the largest value set in this
            // method.
            var cabinetWith22 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-22-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };
            // Single 630 output for cabinetWith23.
            var output72 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output72 });

            // cabinetWith23 takes 650-wide sizes, like the inlet cabinets, rather than the 800x800
            // and 1200x400 pair used by the other line cabinets.
            var cabinetWith23 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-23-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // Two 630 outputs for cabinetWith24.
            var output73 = new Model.Output { CurrentValue = 630 };
            var output74 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new[] { output73, output74 });

            // cabinetWith24 is the only line cabinet with three sizes from the 800/1200 widths,
            // adding 800x400 to the usual pair.
            var cabinetWith24 = new Model.LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-24-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };

            // 62 links for line cabinets, pairing outputs 13 to 74 in order with the cabinet
            // declared after each block. Counts per cabinet are 6, 6, 6, 5, 5, 5, 5, 5, 5, 4, 4, 3
            // for cabinets 10 to 21, then 1 for 23 and 2 for 24, which adds up to 62.
            // cabinetWith22 has none.
            var newCabinetOutputs56789LCells = new List<Model.CabinetOutput>
            {
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output13 },
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output14 },
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output15 },
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output16 },
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output17 },
                new Model.CabinetOutput{Panel = cabinetWith10, Output = output18 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output19 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output20 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output21 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output22 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output23 },
                new Model.CabinetOutput{Panel = cabinetWith11, Output = output24 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output25 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output26 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output27 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output28 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output29 },
                new Model.CabinetOutput{Panel = cabinetWith12, Output = output30 },
                new Model.CabinetOutput{Panel = cabinetWith13, Output = output31 },
                new Model.CabinetOutput{Panel = cabinetWith13, Output = output32 },
                new Model.CabinetOutput{Panel = cabinetWith13, Output = output33 },
                new Model.CabinetOutput{Panel = cabinetWith13, Output = output34 },
                new Model.CabinetOutput{Panel = cabinetWith13, Output = output35 },
                new Model.CabinetOutput{Panel = cabinetWith14, Output = output36 },
                new Model.CabinetOutput{Panel = cabinetWith14, Output = output37 },
                new Model.CabinetOutput{Panel = cabinetWith14, Output = output38 },
                new Model.CabinetOutput{Panel = cabinetWith14, Output = output39 },
                new Model.CabinetOutput{Panel = cabinetWith14, Output = output40 },
                new Model.CabinetOutput{Panel = cabinetWith15, Output = output41 },
                new Model.CabinetOutput{Panel = cabinetWith15, Output = output42 },
                new Model.CabinetOutput{Panel = cabinetWith15, Output = output43 },
                new Model.CabinetOutput{Panel = cabinetWith15, Output = output44 },
                new Model.CabinetOutput{Panel = cabinetWith15, Output = output45 },
                new Model.CabinetOutput{Panel = cabinetWith16, Output = output46 },
                new Model.CabinetOutput{Panel = cabinetWith16, Output = output47 },
                new Model.CabinetOutput{Panel = cabinetWith16, Output = output48 },
                new Model.CabinetOutput{Panel = cabinetWith16, Output = output49 },
                new Model.CabinetOutput{Panel = cabinetWith16, Output = output50 },
                new Model.CabinetOutput{Panel = cabinetWith17, Output = output51 },
                new Model.CabinetOutput{Panel = cabinetWith17, Output = output52 },
                new Model.CabinetOutput{Panel = cabinetWith17, Output = output53 },
                new Model.CabinetOutput{Panel = cabinetWith17, Output = output54 },
                new Model.CabinetOutput{Panel = cabinetWith17, Output = output55 },
                new Model.CabinetOutput{Panel = cabinetWith18, Output = output56 },
                new Model.CabinetOutput{Panel = cabinetWith18, Output = output57 },
                new Model.CabinetOutput{Panel = cabinetWith18, Output = output58 },
                new Model.CabinetOutput{Panel = cabinetWith18, Output = output59 },
                new Model.CabinetOutput{Panel = cabinetWith18, Output = output60 },
                new Model.CabinetOutput{Panel = cabinetWith19, Output = output61 },
                new Model.CabinetOutput{Panel = cabinetWith19, Output = output62 },
                new Model.CabinetOutput{Panel = cabinetWith19, Output = output63 },
                new Model.CabinetOutput{Panel = cabinetWith19, Output = output64 },
                new Model.CabinetOutput{Panel = cabinetWith20, Output = output65 },
                new Model.CabinetOutput{Panel = cabinetWith20, Output = output66 },
                new Model.CabinetOutput{Panel = cabinetWith20, Output = output67 },
                new Model.CabinetOutput{Panel = cabinetWith20, Output = output68 },
                new Model.CabinetOutput{Panel = cabinetWith21, Output = output69 },
                new Model.CabinetOutput{Panel = cabinetWith21, Output = output70 },
                new Model.CabinetOutput{Panel = cabinetWith21, Output = output71 },
                new Model.CabinetOutput{Panel = cabinetWith23, Output = output72 },
                new Model.CabinetOutput{Panel = cabinetWith24, Output = output73 },
                new Model.CabinetOutput{Panel = cabinetWith24, Output = output74 }
            };

            // 32 links. Cabinets 10 to 22 and 24 get 800x800 and 1200x400 (14 × 2 = 28).
            // cabinetWith24 adds 800x400, and cabinetWith23 instead gets 650x800, 1050x400 and
            // 650x400, giving 28 + 1 + 3 = 32.
            var cabinetDimensions56789LCells = new List<Model.CabinetDimension>
            {
                new Model.CabinetDimension{Panel = cabinetWith10, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith10, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith11, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith11, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith12, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith12, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith13, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith13, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith14, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith14, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith15, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith15, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith16, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith16, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith17, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith17, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith18, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith18, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith19, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith19, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith20, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith20, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith21, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith21, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith22, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith22, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith23, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith23, Dimension = cabinetDimension1050x400 },
                new Model.CabinetDimension{Panel = cabinetWith23, Dimension = cabinetDimension650x400 },
                new Model.CabinetDimension{Panel = cabinetWith24, Dimension = cabinetDimension800x800 },
                new Model.CabinetDimension{Panel = cabinetWith24, Dimension = cabinetDimension1200x400 },
                new Model.CabinetDimension{Panel = cabinetWith24, Dimension = cabinetDimension800x400 }
        };

            // Section relation rows are fetched only here, where the sectional cabinets need them.
            // As with the earlier lookups, a name that does not match gives null instead of
            // stopping the method.
            var neighborRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var remoteRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");
            // cabinetWith25 is the only sectional cabinet with no Input and the only one using the
            // Neighbor relation. Cabinets 26 to 28 all use Remote and carry an input.
            var cabinetWith25 = new Model.SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-С-25-10-У3",
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = neighborRelation
            };
            // Sectional cabinets with an input set both Input and Current, combining what inlet
            // and line cabinets set separately. 26 and 27 reuse input1, and 28 reuses input2.
            var cabinetWith26 = new Model.SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-26-10-У3",
                Input = input1,
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };
            // Same settings as cabinetWith26 except for the label. The two differ only in their
            // dimension links below.
            var cabinetWith27 = new Model.SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-27-10-У3",
                Input = input1,
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };
            // Uses the busbar input2. It otherwise matches cabinetWith27, including its
            // dimensions.
            var cabinetWith28 = new Model.SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СШ-28-10-У3",
                Input = input2,
                Current = current1000,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };

            // 7 links. Cabinets 25, 27 and 28 each get 650x800 and 800x400, while 26 gets only
            // 650x400. No CabinetOutput list is built for sectional cabinets, so they are saved
            // without outputs.
            var cabinetDimensions25And28 = new List<Model.CabinetDimension>
            {
                new Model.CabinetDimension{Panel = cabinetWith25, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith25, Dimension = cabinetDimension800x400 },
                new Model.CabinetDimension{Panel = cabinetWith26, Dimension = cabinetDimension650x400 },
                new Model.CabinetDimension{Panel = cabinetWith27, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith27, Dimension = cabinetDimension800x400 },
                new Model.CabinetDimension{Panel = cabinetWith28, Dimension = cabinetDimension650x800 },
                new Model.CabinetDimension{Panel = cabinetWith28, Dimension = cabinetDimension800x400 }
            };

            // Each shared Input object is tracked once no matter how many cabinets reference it,
            // so these two calls yield exactly two Input rows.
            context.Inputs.Add(input1);
            context.Inputs.Add(input2);

            // All nine inlet cabinets are added at once. Their Frame, PanelType and dimension
            // objects came from queries and are already tracked as existing rows, so only the
            // cabinets and their new inputs become inserts.
            context.InletCabinets.AddRange(new[] { cabinetWith1, cabinetWith2, cabinetWith3, cabinetWith4, cabinetWith5, cabinetWith6, cabinetWith7, cabinetWith8, cabinetWith9 });
            // Adding the link objects makes the Panel and Output they reference part of the same
            // change set. Every output they name was already added earlier.
            context.CabinetOutputs.AddRange(newCabinetOutputs12345Cells);
            // Dimension links go into PanelDimensions. Only the link rows are new; the Dimension
            // rows they point at already exist.
            context.PanelDimensions.AddRange(cabinetDimensions1234Cells);

            // All fifteen line cabinets, 10 to 24, including 22, which has dimension links but no
            // output links.
            context.LineCabinets.AddRange(new[] { cabinetWith10, cabinetWith11, cabinetWith12, cabinetWith13, cabinetWith14, cabinetWith15, cabinetWith16, cabinetWith17, cabinetWith18, cabinetWith19, cabinetWith20, cabinetWith21, cabinetWith22, cabinetWith23, cabinetWith24 });
            // These 62 links, added to the 12 inlet links, give 74 CabinetOutput rows, one per
            // output created above.
            context.CabinetOutputs.AddRange(newCabinetOutputs56789LCells);
            context.PanelDimensions.AddRange(cabinetDimensions56789LCells);

            // Four sectional cabinets. Only dimension links follow for them, since they have no
            // outputs.
            context.SectionalCabinets.AddRange(new[] { cabinetWith25, cabinetWith26, cabinetWith27, cabinetWith28 });
            context.PanelDimensions.AddRange(cabinetDimensions25And28);

            // A single SaveChanges commits the whole graph: 28 cabinets, 2 inputs, 74 outputs, 74
            // output links and 63 dimension links (24 + 32 + 7). EF6 runs this in one transaction.
            // If any insert fails, for example because a lookup came back null for a reference the
            // model requires, an exception is thrown and none of these rows are kept.
            context.SaveChanges();
       }

    }
}
