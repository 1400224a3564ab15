/*
 * Seeds the database with one catalogue of cabinets, all on the same frame and the same 3200
 * current: three inlet cabinets, fifteen line cabinets and four sectional cabinets, with the sizes
 * each may have and the outgoing feeders of the line cabinets. Shared reference rows are looked up
 * first by name or by value: the frame, sizes, input counts, connection types, current, panel type
 * and section relations. So they must already be saved in the database before this runs. Cabinets,
 * inputs, outputs and the CabinetDimension and CabinetOutput link rows are then built in memory
 * and staged on the context. The single SaveChanges call at the end writes them all together.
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
        /// Works only through the context passed in and keeps no state of its own. Each call builds
        /// a fresh set of new entities and nothing here looks for cabinets that already exist, so a
        /// second call on the same database stages another full set.
        /// </summary>
        private static void CreatePanels320(NkuContext context)
        {
            // LINQ over a DbSet is sent to the database, so rows that were added to the context
            // but not yet saved are not found. If no stored frame has this name, frame is null and
            // every cabinet below is saved without one.
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            // Each size is found by its exact width and depth pair. If a pair has no row, the
            // CabinetDimension rows that use it get a null Dimension.
            var dimension650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);
            var dimension650x400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            var dimension950x400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            var dimension1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            var dimension800x800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            var dimension1200x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            var dimension800x400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);
            var dimension650x600 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 600);
            var dimension650x1000 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 1000);
            var dimension1050x600 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 600);
            var dimension800x1000 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 1000);
            var dimension1200x600 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 600);
            var dimension800x600 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 600);

            // Both inputs below are given the "One" count, so if that row is missing, InputsNumber
            // is null on both of them.
            var inputsNumberOne = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var inputsNumberTwo = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");

            var busbarConnectionType = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // First throws InvalidOperationException when no "Wire" row exists, unlike the
            // FirstOrDefault lookups around it. That exception stops the method before anything is
            // staged. A missing "Busbar" row, by contrast, only leaves input2 without a connection
            // type.
            var wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");

            // Both inputs and every line and sectional cabinet point at this one Current instance.
            // If no row has Value 3200, they all get a null Current.
            var current3200 = context.Currents.FirstOrDefault(x => x.Value == 3200);

            // The looked-up name is "MainPanel", whatever the variable is called. Every cabinet
            // built in this method gets this same panel type.
            var standartPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // input1 is the wire-connected input, and four cabinets reuse it: inletCabinet3200A,
            // inletCabinet3200B, sectionalCabinet2 and sectionalCabinet3. EF tracks one object as
            // one entity, so these four cabinets end up pointing at a single Input row rather than
            // four copies. Any change made to input1 here reaches all of them.
            var input1 = new Input { InputConnectionType = wireConnectionType, InputsNumber = inputsNumberOne, Current = current3200 };
            // input2 has the same count and current as input1 but a busbar connection type. It is
            // shared the same way, by inletCabinet3200И and sectionalCabinet4.
            var input2 = new Input { InputConnectionType = busbarConnectionType, InputsNumber = inputsNumberOne, Current = current3200 };

            // The inlet cabinets are given no Current directly; their current comes through their
            // Input. Their labels carry sequence numbers 1 to 3. The line cabinets continue from 4
            // to 18 and the sectional cabinets from 19 to 22.
            var inletCabinet3200A = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-1-32-У3",
                Input = input1,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            // Has the same wire input, frame, panel type and module count as inletCabinet3200A.
            // The two differ only in label and in the sizes linked to them further down.
            var inletCabinet3200B = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-2-32-У3",
                Input = input1,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            // The busbar-connected inlet cabinet, using input2 instead of input1. All its other
            // settings match the two inlet cabinets above.
            var inletCabinet3200И = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-3-32-У3",
                Input = input2,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };

            // Each CabinetDimension is one link row pairing a cabinet with one allowed size, so a
            // cabinet with several sizes needs several rows. Here A has one size, B has two and И
            // has two, five rows in all. One Dimension object can sit under different cabinets, as
            // 800x600 does for A and И, and it still refers to a single stored size.
            var inletCabinetDimensions = new List<CabinetDimension>()
            {
                new CabinetDimension { Panel = inletCabinet3200A, Dimension = dimension800x600 },
                new CabinetDimension { Panel = inletCabinet3200B, Dimension = dimension800x1000 },
                new CabinetDimension { Panel = inletCabinet3200B, Dimension = dimension1200x600 },
                new CabinetDimension { Panel = inletCabinet3200И, Dimension = dimension650x1000 },
                new CabinetDimension { Panel = inletCabinet3200И, Dimension = dimension800x600 },
            };

            // Outputs are built in groups, one group per line cabinet that has outputs, and each
            // group is staged on context.Outputs as soon as it exists. Nothing is written yet, so
            // staging outputs before their cabinets does not matter. An output is tied to a
            // cabinet only by the CabinetOutput rows further down. This first group is six feeders
            // of 250, 6 × 250 = 1500 in total, for lineCabinetOutput1.
            var output0 = new Output() { CurrentValue = 250 };
            var output1 = new Output() { CurrentValue = 250 };
            var output2 = new Output() { CurrentValue = 250 };
            var output3 = new Output() { CurrentValue = 250 };
            var output4 = new Output() { CurrentValue = 250 };
            var output5 = new Output() { CurrentValue = 250 };

            var outputList1 = new List<Output>() { output0, output1, output2, output3, output4, output5 };

            context.Outputs.AddRange(outputList1);

            // Group for lineCabinetOutput2: one 630 feeder and five 250 feeders, 630 + 5 × 250 =
            // 1880.
            var output7 = new Output() { CurrentValue = 630 };
            var output8 = new Output() { CurrentValue = 250 };
            var output9 = new Output() { CurrentValue = 250 };
            var output10 = new Output() { CurrentValue = 250 };
            var output11 = new Output() { CurrentValue = 250 };
            var output12 = new Output() { CurrentValue = 250 };

            var outputList2 = new List<Output>() { output7, output8, output9, output10, output11, output12 };

            context.Outputs.AddRange(outputList2);

            // Group for lineCabinetOutput3: two 630 and four 250, 2 × 630 + 4 × 250 = 2260. In the
            // first six groups, each group has one more 630 feeder than the one before, from none
            // in the first to all of them in the sixth.
            var output13 = new Output() { CurrentValue = 630 };
            var output14 = new Output() { CurrentValue = 630 };
            var output15 = new Output() { CurrentValue = 250 };
            var output16 = new Output() { CurrentValue = 250 };
            var output17 = new Output() { CurrentValue = 250 };
            var output18 = new Output() { CurrentValue = 250 };

            var outputList3 = new List<Output>() { output13, output14, output15, output16, output17, output18 };

            context.Outputs.AddRange(outputList3);

            // Group for lineCabinetOutput4: five outputs, three of 630 and two of 250, 1890 + 500
            // = 2390.
            var output19 = new Output() { CurrentValue = 630 };
            var output20 = new Output() { CurrentValue = 630 };
            var output21 = new Output() { CurrentValue = 630 };
            var output22 = new Output() { CurrentValue = 250 };
            var output23 = new Output() { CurrentValue = 250 };

            var outputList4 = new List<Output>() { output19, output20, output21, output22, output23 };

            context.Outputs.AddRange(outputList4);

            // Group for lineCabinetOutput5: four 630 and one 250, 2520 + 250 = 2770.
            var output24 = new Output() { CurrentValue = 630 };
            var output25 = new Output() { CurrentValue = 630 };
            var output26 = new Output() { CurrentValue = 630 };
            var output27 = new Output() { CurrentValue = 630 };
            var output28 = new Output() { CurrentValue = 250 };

            var outputList5 = new List<Output>() { output24, output25, output26, output27, output28 };

            context.Outputs.AddRange(outputList5);

            // Group for lineCabinetOutput6: five 630 feeders, 5 × 630 = 3150, the highest sum
            // among the 630/250 groups.
            var output29 = new Output() { CurrentValue = 630 };
            var output30 = new Output() { CurrentValue = 630 };
            var output31 = new Output() { CurrentValue = 630 };
            var output32 = new Output() { CurrentValue = 630 };
            var output33 = new Output() { CurrentValue = 630 };

            var outputList6 = new List<Output>() { output29, output30, output31, output32, output33 };

            context.Outputs.AddRange(outputList6);

            // Group for lineCabinetOutput7: five 250 feeders, 1250 in total. The pattern restarts
            // here, with one more 630 per group for the next four groups.
            var output34 = new Output() { CurrentValue = 250 };
            var output35 = new Output() { CurrentValue = 250 };
            var output36 = new Output() { CurrentValue = 250 };
            var output37 = new Output() { CurrentValue = 250 };
            var output38 = new Output() { CurrentValue = 250 };

            var outputList7 = new List<Output>() { output34, output35, output36, output37, output38 };

            context.Outputs.AddRange(outputList7);

            // Group for lineCabinetOutput8: one 630 and four 250, 630 + 1000 = 1630.
            var output39 = new Output() { CurrentValue = 630 };
            var output40 = new Output() { CurrentValue = 250 };
            var output41 = new Output() { CurrentValue = 250 };
            var output42 = new Output() { CurrentValue = 250 };
            var output43 = new Output() { CurrentValue = 250 };

            var outputList8 = new List<Output>() { output39, output40, output41, output42, output43 };

            context.Outputs.AddRange(outputList8);

            // Group for lineCabinetOutput9: two 630 and three 250, 1260 + 750 = 2010.
            var output44 = new Output() { CurrentValue = 630 };
            var output45 = new Output() { CurrentValue = 630 };
            var output46 = new Output() { CurrentValue = 250 };
            var output47 = new Output() { CurrentValue = 250 };
            var output48 = new Output() { CurrentValue = 250 };

            var outputList9 = new List<Output>() { output44, output45, output46, output47, output48 };

            context.Outputs.AddRange(outputList9);

            // Group for lineCabinetOutput10: four outputs, three 630 and one 250, 1890 + 250 =
            // 2140.
            var output49 = new Output() { CurrentValue = 630 };
            var output50 = new Output() { CurrentValue = 630 };
            var output51 = new Output() { CurrentValue = 630 };
            var output52 = new Output() { CurrentValue = 250 };

            var outputList10 = new List<Output>() { output49, output50, output51, output52 };

            context.Outputs.AddRange(outputList10);

            // Group for lineCabinetOutput11: four 630 feeders, 2520 in total.
            var output53 = new Output() { CurrentValue = 630 };
            var output54 = new Output() { CurrentValue = 630 };
            var output55 = new Output() { CurrentValue = 630 };
            var output56 = new Output() { CurrentValue = 630 };

            var outputList11 = new List<Output>() { output53, output54, output55, output56 };

            context.Outputs.AddRange(outputList11);

            // Group for lineCabinetOutput12: three 630 feeders, 1890 in total.
            var output57 = new Output() { CurrentValue = 630 };
            var output58 = new Output() { CurrentValue = 630 };
            var output59 = new Output() { CurrentValue = 630 };

            var outputList12 = new List<Output>() { output57, output58, output59 };

            context.Outputs.AddRange(outputList12);

            // A single 2500 output, linked below to lineCabinetOutput14. lineCabinetOutput13 gets
            // no group at all.
            var output60 = new Output() { CurrentValue = 2500 };

            var outputList13 = new List<Output>() { output60 };

            context.Outputs.AddRange(outputList13);

            // Two 1600 outputs for lineCabinetOutput15. Their sum, 3200, is the same number as the
            // Value looked up for current3200. Across all groups, 62 outputs are staged.
            var output61 = new Output() { CurrentValue = 1600 };
            var output62 = new Output() { CurrentValue = 1600 };

            var outputList14 = new List<Output>() { output61, output62 };

            context.Outputs.AddRange(outputList14);

            // All fifteen line cabinets share the frame, current3200, the panel type and 24
            // modules per rail. They differ by label, by ActiRailNumber on some of them, and by
            // the outputs and sizes linked to them below.
            var lineCabinetOutput1 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-4-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            var lineCabinetOutput2 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-5-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            var lineCabinetOutput3 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-6-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            var lineCabinetOutput4 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-7-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            var lineCabinetOutput5 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-8-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            var lineCabinetOutput6 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-9-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            // ActiRailNumber is 2 on this cabinet and the next four (labels 10 to 14), 3 on label
            // 15 and 6 on label 16. On the other line cabinets it is not set, so it keeps the
            // default of its property type.
            var lineCabinetOutput7 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-10-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            var lineCabinetOutput8 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-11-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            var lineCabinetOutput9 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-12-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            var lineCabinetOutput10 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-13-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            var lineCabinetOutput11 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-14-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };
            // The only cabinet in this method with ActiRailNumber 3. It has three 630 outputs and
            // the two standard line-cabinet sizes.
            var lineCabinetOutput12 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-15-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };
            // Has ActiRailNumber 6 and, unlike every other line cabinet, no CabinetOutput rows
            // below. It still gets the two standard sizes, 800x800 and 1200x400.
            var lineCabinetOutput13 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-16-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };
            // Gets the single 2500 output and four sizes, more size options than any other cabinet
            // in this method.
            var lineCabinetOutput14 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-17-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };
            // Gets the two 1600 outputs and three sizes: 800x600, 800x1000 and 1200x600.
            var lineCabinetOutput15 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-18-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24
            };

            // Each CabinetOutput row links one Output object to one line cabinet. All 62 outputs
            // staged above appear exactly once, so no output belongs to two cabinets. These are
            // the same instances already staged on context.Outputs, so EF inserts each output once
            // and points the link at it rather than creating new output rows. Only the Panel and
            // Output pairing matters; the order of entries does not change which cabinet owns
            // which output.
            var cabinetOutputs = new List<CabinetOutput>()
            {
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output0 },
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output1 },
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output2 },
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output3 },
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output4 },
                new CabinetOutput { Panel = lineCabinetOutput1, Output = output5 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output7 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output8 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output9 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output10 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output11 },
                new CabinetOutput { Panel = lineCabinetOutput2, Output = output12 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output13 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output14 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output15 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output16 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output17 },
                new CabinetOutput { Panel = lineCabinetOutput3, Output = output18 },
                new CabinetOutput { Panel = lineCabinetOutput4, Output = output19 },
                new CabinetOutput { Panel = lineCabinetOutput4, Output = output20 },
                new CabinetOutput { Panel = lineCabinetOutput4, Output = output21 },
                new CabinetOutput { Panel = lineCabinetOutput4, Output = output22 },
                new CabinetOutput { Panel = lineCabinetOutput4, Output = output23 },
                new CabinetOutput { Panel = lineCabinetOutput5, Output = output24 },
                new CabinetOutput { Panel = lineCabinetOutput5, Output = output25 },
                new CabinetOutput { Panel = lineCabinetOutput5, Output = output26 },
                new CabinetOutput { Panel = lineCabinetOutput5, Output = output27 },
                new CabinetOutput { Panel = lineCabinetOutput5, Output = output28 },
                new CabinetOutput { Panel = lineCabinetOutput6, Output = output29 },
                new CabinetOutput { Panel = lineCabinetOutput6, Output = output30 },
                new CabinetOutput { Panel = lineCabinetOutput6, Output = output31 },
                new CabinetOutput { Panel = lineCabinetOutput6, Output = output32 },
                new CabinetOutput { Panel = lineCabinetOutput6, Output = output33 },
                new CabinetOutput { Panel = lineCabinetOutput7, Output = output34 },
                new CabinetOutput { Panel = lineCabinetOutput7, Output = output35 },
                new CabinetOutput { Panel = lineCabinetOutput7, Output = output36 },
                new CabinetOutput { Panel = lineCabinetOutput7, Output = output37 },
                new CabinetOutput { Panel = lineCabinetOutput7, Output = output38 },
                new CabinetOutput { Panel = lineCabinetOutput8, Output = output39 },
                new CabinetOutput { Panel = lineCabinetOutput8, Output = output40 },
                new CabinetOutput { Panel = lineCabinetOutput8, Output = output41 },
                new CabinetOutput { Panel = lineCabinetOutput8, Output = output42 },
                new CabinetOutput { Panel = lineCabinetOutput8, Output = output43 },
                new CabinetOutput { Panel = lineCabinetOutput9, Output = output44 },
                new CabinetOutput { Panel = lineCabinetOutput9, Output = output45 },
                new CabinetOutput { Panel = lineCabinetOutput9, Output = output46 },
                new CabinetOutput { Panel = lineCabinetOutput9, Output = output47 },
                new CabinetOutput { Panel = lineCabinetOutput9, Output = output48 },
                new CabinetOutput { Panel = lineCabinetOutput10, Output = output49 },
                new CabinetOutput { Panel = lineCabinetOutput10, Output = output50 },
                new CabinetOutput { Panel = lineCabinetOutput10, Output = output51 },
                new CabinetOutput { Panel = lineCabinetOutput10, Output = output52 },
                new CabinetOutput { Panel = lineCabinetOutput11, Output = output53 },
                new CabinetOutput { Panel = lineCabinetOutput11, Output = output54 },
                new CabinetOutput { Panel = lineCabinetOutput11, Output = output55 },
                new CabinetOutput { Panel = lineCabinetOutput11, Output = output56 },
                new CabinetOutput { Panel = lineCabinetOutput12, Output = output57 },
                new CabinetOutput { Panel = lineCabinetOutput12, Output = output58 },
                new CabinetOutput { Panel = lineCabinetOutput12, Output = output59 },
                new CabinetOutput { Panel = lineCabinetOutput14, Output = output60 },
                new CabinetOutput { Panel = lineCabinetOutput15, Output = output61 },
                new CabinetOutput { Panel = lineCabinetOutput15, Output = output62 }
            };

            // Line cabinets 1 to 13 each get the same two sizes, 800x800 and 1200x400, which makes
            // 26 rows. Cabinet 14 adds four and cabinet 15 adds three, for 33 link rows in this
            // list.
            var lineCabinetOutputDimensions = new List<CabinetDimension>() {

                new CabinetDimension { Panel = lineCabinetOutput1, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput1, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput2, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput2, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput3, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput3, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput4, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput4, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput5, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput5, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput6, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput6, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput7, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput7, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput8, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput8, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput9, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput9, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput10, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput10, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput11, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput11, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput12, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput12, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput13, Dimension = dimension800x800 },
                new CabinetDimension { Panel = lineCabinetOutput13, Dimension = dimension1200x400 },

                new CabinetDimension { Panel = lineCabinetOutput14, Dimension = dimension650x1000 },
                new CabinetDimension { Panel = lineCabinetOutput14, Dimension = dimension800x600 },
                new CabinetDimension { Panel = lineCabinetOutput14, Dimension = dimension650x600 },
                new CabinetDimension { Panel = lineCabinetOutput14, Dimension = dimension1200x600 },

                new CabinetDimension { Panel = lineCabinetOutput15, Dimension = dimension800x600 },
                new CabinetDimension { Panel = lineCabinetOutput15, Dimension = dimension800x1000 },
                new CabinetDimension { Panel = lineCabinetOutput15, Dimension = dimension1200x600 }

            };

            // Section relations are found by name with FirstOrDefault. A missing "Neighbor" or
            // "Remote" row leaves SectionsRelation null on the cabinets that use it.
            var neighborRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var remoteRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");

            // The only sectional cabinet without an Input and the only one with the neighbor
            // relation. The other three use the remote relation and carry input1 or input2.
            var sectionalCabinet1 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-С-19-32-У3",
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = neighborRelation
            };
            // sectionalCabinet2 and sectionalCabinet3 share input1 with inlet cabinets A and B, so
            // all four point at the same Input row.
            var sectionalCabinet2 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-20-32-У3",
                Input = input1,
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };
            var sectionalCabinet3 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-21-32-У3",
                Input = input1,
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };
            // Uses input2, the busbar input that inletCabinet3200И also uses.
            var sectionalCabinet4 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СШ-22-32-У3",
                Input = input2,
                Current = current3200,
                PanelType = standartPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteRelation
            };

            // sectionalCabinet2 gets only 800x600. The other three each get 800x1000 and 800x600,
            // making seven rows in total.
            var sectionalCabinetDimensions = new List<CabinetDimension>()
            {
                new CabinetDimension { Panel = sectionalCabinet1, Dimension = dimension800x1000 },
                new CabinetDimension { Panel = sectionalCabinet1, Dimension = dimension800x600 },
                new CabinetDimension { Panel = sectionalCabinet2, Dimension = dimension800x600 },
                new CabinetDimension { Panel = sectionalCabinet3, Dimension = dimension800x1000 },
                new CabinetDimension { Panel = sectionalCabinet3, Dimension = dimension800x600 },
                new CabinetDimension { Panel = sectionalCabinet4, Dimension = dimension800x1000 },
                new CabinetDimension { Panel = sectionalCabinet4, Dimension = dimension800x600 }
            };

            // The two shared inputs are staged once each. Every cabinet that references them
            // reuses these same tracked instances.
            context.Inputs.Add(input1);
            context.Inputs.Add(input2);

            // The order of these Add calls does not set the order of inserts. At SaveChanges, EF
            // orders the INSERT commands by foreign-key dependencies, so inputs and cabinets are
            // written before the link rows that need their keys.
            context.InletCabinets.AddRange(new List<InletCabinet>()
            {
                inletCabinet3200A,
                inletCabinet3200B,
                inletCabinet3200И
            });

            // CabinetDimension rows for all three cabinet kinds go into the same PanelDimensions
            // set, one AddRange call per kind.
            context.PanelDimensions.AddRange(inletCabinetDimensions);

            // Stages all fifteen line cabinets, including lineCabinetOutput13, which has sizes but
            // no outputs.
            context.LineCabinets.AddRange(new List<LineCabinet>()
            {
                lineCabinetOutput1,
                lineCabinetOutput2,
                lineCabinetOutput3,
                lineCabinetOutput4,
                lineCabinetOutput5,
                lineCabinetOutput6,
                lineCabinetOutput7,
                lineCabinetOutput8,
                lineCabinetOutput9,
                lineCabinetOutput10,
                lineCabinetOutput11,
                lineCabinetOutput12,
                lineCabinetOutput13,
                lineCabinetOutput14,
                lineCabinetOutput15,
            });

            // Stages the 62 link rows that tie each output to its line cabinet.
            context.CabinetOutputs.AddRange(cabinetOutputs);

            // Stages the 33 size link rows for the line cabinets.
            context.PanelDimensions.AddRange(lineCabinetOutputDimensions);

            // Stages the four sectional cabinets, which reference the shared inputs and section
            // relations.
            context.SectionalCabinets.AddRange(new List<SectionalCabinet>()
            {
                sectionalCabinet1,
                sectionalCabinet2,
                sectionalCabinet3,
                sectionalCabinet4
            });

            // Stages the seven size link rows for the sectional cabinets, completing the graph
            // before it is saved.
            context.PanelDimensions.AddRange(sectionalCabinetDimensions);

            // One write for the whole graph. EF6 runs SaveChanges in a single transaction, so if
            // any insert fails, none of this method's rows are kept. The method has no try/catch,
            // so the exception reaches the caller.
            context.SaveChanges();
        }
    }
}
