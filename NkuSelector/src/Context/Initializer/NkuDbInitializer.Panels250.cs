/*
 * Builds and saves a fixed set of cabinet records on one frame and one panel type: three inlet
 * cabinets, fifteen line cabinets and four sectional cabinets, each with 24 modules per rail. It
 * first loads existing reference rows by name or value: the frame, dimensions, input counts,
 * connection types, the 2500 current, the panel type and the section relations. It then creates
 * new Input, Output and cabinet objects and links them through CabinetOutput and CabinetDimension
 * join objects. All of this is only registered with the context until the single SaveChanges at
 * the end. The reference rows must therefore already be saved in the database, because the lookups
 * query the database and not objects that were added but not yet saved.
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
        /// Creates all cabinets and their join rows against the given context and commits them with
        /// one SaveChanges call. Each lookup below returns an object tracked by this same context.
        /// Because of that, the new rows point at the existing reference rows instead of inserting
        /// copies of them. The method returns nothing; its only effects are the rows written to the
        /// database.
        /// </summary>
        static void CreatePanels250(NkuContext context)
        {
            // The frame is matched by its exact name. If no row has that name the result is null,
            // and every cabinet below gets a null Frame, since all twenty-two cabinets share this
            // one object.
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            // Every dimension lookup matches exact Width and Depth values. If no row has exactly
            // those values, FirstOrDefault returns null, and each CabinetDimension built from the
            // variable gets a null Dimension.
            var dimension650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);

            // These width and depth pairs are looked up in the same exact-match way as the one
            // above. Each variable holds either one tracked Dimension row or null.
            var dimension650x400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            var dimension950x400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            var dimension1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            // Every line cabinet from shp5 to shp17 is offered the same two sizes: this 800x800
            // row and the 1200x400 row two lines below.
            var dimension800x800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            var dimension1200x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            var dimension800x400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);

            // The 600 and 1000 depth rows are used by the inlet cabinets, the sectional cabinets,
            // and the last two line cabinets, shp18 and shp19.
            var dimension650x600 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 600);
            var dimension650x1000 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 1000);
            var dimension1050x600 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 600);
            var dimension800x1000 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 1000);
            var dimension1200x600 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 600);
            var dimension800x600 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 600);

            // Input counts are matched by name. Both Input objects below take the "One" row.
            var oneInputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var twoInputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");

            var busbarInputConnectionType = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // This is the only lookup that uses First instead of FirstOrDefault. If no connection
            // type is named "Wire", it throws InvalidOperationException before anything is added
            // to the context, instead of producing a null reference.
            var wireInputConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");

            // This one Current row (value 2500) is the rating shared by both inputs and by every
            // line and sectional cabinet. The outputs further down do not use Current rows; they
            // store their rating as a plain CurrentValue number. Values like 250, 630, 1600 or
            // 2000 therefore need no matching row in Currents.
            var currentValue2500 = context.Currents.FirstOrDefault(x => x.Value == 2500);

            // Every cabinet in this method gets this same panel type, looked up by the name
            // "MainPanel". If that row is missing, every cabinet gets null here.
            var mainPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // Wire-connected input with one input and a 2500 rating. This same object is assigned
            // to shp1, shp2, shp21 and shp22. Since they all hold one instance, the context tracks
            // a single Input for them instead of four copies.
            var input1 = new Input
            {
                InputConnectionType = wireInputConnectionType,
                InputsNumber = oneInputsNumber,
                Current = currentValue2500
            };

            // Busbar-connected counterpart of input1, with the same count and rating. It is shared
            // by shp4 and shp23.
            var input2 = new Input
            {
                InputConnectionType = busbarInputConnectionType,
                InputsNumber = oneInputsNumber,
                Current = currentValue2500
            };

            // Inlet cabinets take their rating from their Input and, unlike the line and sectional
            // cabinets, set no Current of their own.
            var shp1 = new InletCabinet
            {
                Frame = frame,

                Label = "ШЭ-ВК-1-25-У3",
                Input = input1,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Identical to shp1 in every property except Label. The two differ only in the
            // dimension rows attached to them in panelDimensions below: shp1 has one size and shp2
            // has two.
            var shp2 = new InletCabinet
            {
                Frame = frame,

                Label = "ШЭ-ВК-2-25-У3",
                Input = input1,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // The only inlet cabinet wired to the busbar input.
            var shp4 = new InletCabinet
            {
                Frame = frame,

                Label = "ШЭ-ВШ-3-25-У3",
                Input = input2,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // One CabinetDimension per size a cabinet can have, so a cabinet with two rows has two
            // sizes. Here shp1 has one size (650x600), shp2 has two (650x1000, 1050x600) and shp4
            // has two (650x1000, 650x600). Reusing a Dimension object in several rows makes them
            // all point at that same existing row.
            var panelDimensions = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // Panel accepts inlet, line and sectional cabinets alike, as the three lists
                    // in this method show. All of them can therefore go into the same
                    // PanelDimensions set.
                    Panel = shp1,
                    Dimension = dimension650x600
                },
                new CabinetDimension
                {
                    Panel = shp2,
                    Dimension = dimension650x1000
                },
                new CabinetDimension
                {
                    Panel = shp2,
                    Dimension = dimension1050x600
                },
                new CabinetDimension
                {
                    Panel = shp4,
                    Dimension = dimension650x1000
                },
                new CabinetDimension
                {
                    Panel = shp4,
                    Dimension = dimension650x600
                }
            };

            // Each output is a separate object even when the ratings are equal. Each one becomes
            // its own row and is later linked to exactly one cabinet. If one Output object were
            // put into two CabinetOutput rows, both rows would refer to a single output.
            var output1 = new Output { CurrentValue = 250 };
            var output2 = new Output { CurrentValue = 250 };
            var output3 = new Output { CurrentValue = 250 };
            var output4 = new Output { CurrentValue = 250 };
            var output5 = new Output { CurrentValue = 250 };
            var output6 = new Output { CurrentValue = 250 };

            // AddRange only marks these outputs as Added in the change tracker; no database write
            // happens until SaveChanges at the end of the method. These six belong to shp5,
            // declared right after them. In this method each output block is linked to the cabinet
            // that follows it.
            context.Outputs.AddRange(new Output[] { output1, output2, output3, output4, output5, output6 });

            // Line cabinets carry their own Current instead of an Input. shp5 through shp10 leave
            // ActiRailNumber unset, so it keeps its default value.
            var shp5 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-4-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp6: one 630 output and five 250 outputs. From here to shp10, each
            // cabinet has one more 630 output than the one before, and the number of 250 outputs
            // drops accordingly.
            var output7 = new Output { CurrentValue = 630 };
            var output8 = new Output { CurrentValue = 250 };
            var output9 = new Output { CurrentValue = 250 };
            var output10 = new Output { CurrentValue = 250 };
            var output11 = new Output { CurrentValue = 250 };
            var output12 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output7, output8, output9, output10, output11, output12 });

            var shp6 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-5-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp7: two 630 and four 250, so six outputs like shp5 and shp6.
            var output13 = new Output { CurrentValue = 630 };
            var output14 = new Output { CurrentValue = 630 };
            var output15 = new Output { CurrentValue = 250 };
            var output16 = new Output { CurrentValue = 250 };
            var output17 = new Output { CurrentValue = 250 };
            var output18 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output13, output14, output15, output16, output17, output18 });

            var shp7 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-6-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp8: three 630 and two 250. From this cabinet on, each block has five
            // outputs or fewer.
            var output19 = new Output { CurrentValue = 630 };
            var output20 = new Output { CurrentValue = 630 };
            var output21 = new Output { CurrentValue = 630 };
            var output22 = new Output { CurrentValue = 250 };
            var output23 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output19, output20, output21, output22, output23 });

            var shp8 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-7-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp9: four 630 and one 250.
            var output24 = new Output { CurrentValue = 630 };
            var output25 = new Output { CurrentValue = 630 };
            var output26 = new Output { CurrentValue = 630 };
            var output27 = new Output { CurrentValue = 630 };
            var output28 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output24, output25, output26, output27, output28 });

            var shp9 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-8-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp10: all five outputs at 630, the end of the first rising series.
            var output29 = new Output { CurrentValue = 630 };
            var output30 = new Output { CurrentValue = 630 };
            var output31 = new Output { CurrentValue = 630 };
            var output32 = new Output { CurrentValue = 630 };
            var output33 = new Output { CurrentValue = 630 };

            context.Outputs.AddRange(new Output[] { output29, output30, output31, output32, output33 });

            var shp10 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-9-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Block for shp11: five 250 outputs. This starts a second series, shp11 to shp16, in
            // which 630 outputs again replace 250 ones step by step.
            var output34 = new Output { CurrentValue = 250 };
            var output35 = new Output { CurrentValue = 250 };
            var output36 = new Output { CurrentValue = 250 };
            var output37 = new Output { CurrentValue = 250 };
            var output38 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output34, output35, output36, output37, output38 });

            // shp11 to shp15 set ActiRailNumber to 2. shp16 sets it to 3 and shp17 to 6.
            var shp11 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-10-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Block for shp12: one 630 and four 250.
            var output39 = new Output { CurrentValue = 630 };
            var output40 = new Output { CurrentValue = 250 };
            var output41 = new Output { CurrentValue = 250 };
            var output42 = new Output { CurrentValue = 250 };
            var output43 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output39, output40, output41, output42, output43 });

            var shp12 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-11-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Block for shp13: two 630 and three 250.
            var output44 = new Output { CurrentValue = 630 };
            var output45 = new Output { CurrentValue = 630 };
            var output46 = new Output { CurrentValue = 250 };
            var output47 = new Output { CurrentValue = 250 };
            var output48 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output44, output45, output46, output47, output48 });

            var shp13 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-12-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Block for shp14: three 630 and one 250, four outputs in all.
            var output49 = new Output { CurrentValue = 630 };
            var output50 = new Output { CurrentValue = 630 };
            var output51 = new Output { CurrentValue = 630 };
            var output52 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output49, output50, output51, output52 });

            var shp14 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-13-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Block for shp15: four 630 outputs.
            var output53 = new Output { CurrentValue = 630 };
            var output54 = new Output { CurrentValue = 630 };
            var output55 = new Output { CurrentValue = 630 };
            var output56 = new Output { CurrentValue = 630 };

            context.Outputs.AddRange(new Output[] { output53, output54, output55, output56 });

            var shp15 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-14-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Block for shp16: three 630 outputs, the last block in the 250/630 pattern.
            var output57 = new Output { CurrentValue = 630 };
            var output58 = new Output { CurrentValue = 630 };
            var output59 = new Output { CurrentValue = 630 };

            context.Outputs.AddRange(new Output[] { output57, output58, output59 });

            var shp16 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-15-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };

            // No output block precedes shp17, and no CabinetOutput row names it. It gets dimension
            // rows but no outputs.
            var shp17 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-16-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };

            // The single 2000 output block belongs to shp18, the cabinet declared next.
            var output66 = new Output { CurrentValue = 2000 };

            context.Outputs.AddRange(new Output[] { output66 });

            var shp18 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-17-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Two 1600 outputs, both linked to shp19 below.
            var output67 = new Output { CurrentValue = 1600 };
            var output68 = new Output { CurrentValue = 1600 };

            context.Outputs.AddRange(new Output[] { output67, output68 });

            var shp19 = new LineCabinet
            {
                Frame = frame,

                Label = "ШЭ-ЛП-18-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Join rows that attach each output to its cabinet, grouped by cabinet in declaration
            // order. Every Output created above appears in exactly one row: 59 rows for
            // shp5–shp16, one for shp18 and two for shp19. Leaving an output out of this list
            // would store it with no cabinet link.
            var cabinetOutputs = new List<CabinetOutput>
            {
                new CabinetOutput
                {
                    // First group: output1–output6, the all-250 block declared before shp5.
                    Panel = shp5,
                    Output = output1
                },
                new CabinetOutput
                {
                    Panel = shp5,
                    Output = output2
                },
                new CabinetOutput
                {
                    Panel = shp5,
                    Output = output3
                },
                new CabinetOutput
                {
                    Panel = shp5,
                    Output = output4
                },
                new CabinetOutput
                {
                    Panel = shp5,
                    Output = output5
                },
                new CabinetOutput
                {
                    Panel = shp5,
                    Output = output6
                },

                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output7
                },
                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output8
                },
                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output9
                },
                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output10
                },
                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output11
                },
                new CabinetOutput
                {
                    Panel = shp6,
                    Output = output12
                },

                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output13
                },
                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output14
                },
                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output15
                },
                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output16
                },
                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output17
                },
                new CabinetOutput
                {
                    Panel = shp7,
                    Output = output18
                },

                new CabinetOutput
                {
                    Panel = shp8,
                    Output = output19
                },
                new CabinetOutput
                {
                    Panel = shp8,
                    Output = output20
                },
                new CabinetOutput
                {
                    Panel = shp8,
                    Output = output21
                },
                new CabinetOutput
                {
                    Panel = shp8,
                    Output = output22
                },
                new CabinetOutput
                {
                    Panel = shp8,
                    Output = output23
                },

                new CabinetOutput
                {
                    Panel = shp9,
                    Output = output24
                },
                new CabinetOutput
                {
                    Panel = shp9,
                    Output = output25
                },
                new CabinetOutput
                {
                    Panel = shp9,
                    Output = output26
                },
                new CabinetOutput
                {
                    Panel = shp9,
                    Output = output27
                },
                new CabinetOutput
                {
                    Panel = shp9,
                    Output = output28
                },

                new CabinetOutput
                {
                    Panel = shp10,
                    Output = output29
                },
                new CabinetOutput
                {
                    Panel = shp10,
                    Output = output30
                },
                new CabinetOutput
                {
                    Panel = shp10,
                    Output = output31
                },
                new CabinetOutput
                {
                    Panel = shp10,
                    Output = output32
                },
                new CabinetOutput
                {
                    Panel = shp10,
                    Output = output33
                },

                new CabinetOutput
                {
                    Panel = shp11,
                    Output = output34
                },
                new CabinetOutput
                {
                    Panel = shp11,
                    Output = output35
                },
                new CabinetOutput
                {
                    Panel = shp11,
                    Output = output36
                },
                new CabinetOutput
                {
                    Panel = shp11,
                    Output = output37
                },
                new CabinetOutput
                {
                    Panel = shp11,
                    Output = output38
                },

                new CabinetOutput
                {
                    Panel = shp12,
                    Output = output39
                },
                new CabinetOutput
                {
                    Panel = shp12,
                    Output = output40
                },
                new CabinetOutput
                {
                    Panel = shp12,
                    Output = output41
                },
                new CabinetOutput
                {
                    Panel = shp12,
                    Output = output42
                },
                new CabinetOutput
                {
                    Panel = shp12,
                    Output = output43
                },

                new CabinetOutput
                {
                    Panel = shp13,
                    Output = output44
                },
                new CabinetOutput
                {
                    Panel = shp13,
                    Output = output45
                },
                new CabinetOutput
                {
                    Panel = shp13,
                    Output = output46
                },
                new CabinetOutput
                {
                    Panel = shp13,
                    Output = output47
                },
                new CabinetOutput
                {
                    Panel = shp13,
                    Output = output48
                },

                new CabinetOutput
                {
                    Panel = shp14,
                    Output = output49
                },
                new CabinetOutput
                {
                    Panel = shp14,
                    Output = output50
                },
                new CabinetOutput
                {
                    Panel = shp14,
                    Output = output51
                },
                new CabinetOutput
                {
                    Panel = shp14,
                    Output = output52
                },

                new CabinetOutput
                {
                    Panel = shp15,
                    Output = output53
                },
                new CabinetOutput
                {
                    Panel = shp15,
                    Output = output54
                },
                new CabinetOutput
                {
                    Panel = shp15,
                    Output = output55
                },
                new CabinetOutput
                {
                    Panel = shp15,
                    Output = output56
                },

                new CabinetOutput
                {
                    Panel = shp16,
                    Output = output57
                },
                new CabinetOutput
                {
                    Panel = shp16,
                    Output = output58
                },
                new CabinetOutput
                {
                    Panel = shp16,
                    Output = output59
                },

                new CabinetOutput
                {
                    Panel = shp18,
                    Output = output66
                },

                new CabinetOutput
                {
                    Panel = shp19,
                    Output = output67
                },
                new CabinetOutput
                {
                    Panel = shp19,
                    Output = output68
                }

                };

            // Size options for the line cabinets. shp5 through shp17 each get the same two sizes,
            // 800x800 and 1200x400. shp18 gets three deeper sizes: 650x1000, 1050x600 and 650x600.
            // shp19 gets 800x600, 800x1000 and 1200x600.
            var lineCabinetDimensions = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // Each cabinet's rows sit next to each other. A cabinet with two rows here has
                    // two sizes.
                    Panel = shp5,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp5,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp6,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                       Panel = shp6,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                       Panel = shp7,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                       Panel = shp7,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                       Panel = shp8,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                       Panel = shp8,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp9,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp9,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp10,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp10,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp11,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp11,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp12,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp12,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp13,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp13,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp14,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp14,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp15,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp15,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp16,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp16,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp17,
                    Dimension = dimension800x800
                },
                new CabinetDimension
                {
                    Panel = shp17,
                    Dimension = dimension1200x400
                },

                new CabinetDimension
                {
                    Panel = shp18,
                    Dimension = dimension650x1000
                },
                new CabinetDimension
                {
                    Panel = shp18,
                    Dimension = dimension1050x600
                },
                new CabinetDimension
                {
                    Panel = shp18,
                    Dimension = dimension650x600
                },

                new CabinetDimension
                {
                    Panel = shp19,
                    Dimension = dimension800x600
                },
                new CabinetDimension
                {
                    Panel = shp19,
                    Dimension = dimension800x1000
                },
                new CabinetDimension
                {
                    Panel = shp19,
                    Dimension = dimension1200x600
                }
            };

            // Section relations are looked up only now, just before the sectional cabinets that
            // use them. "Neighbor" is used by shp20 alone, and "Remote" by shp21–shp23. Either
            // lookup gives null if the name is absent.
            var neighbourSectionsRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var remoteSectionsRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");

            // The only sectional cabinet without an Input, and the only one with the neighbour
            // relation.
            var shp20 = new SectionalCabinet
            {
                Frame = frame,

                Label = "ШЭ-С-19-25-У3",
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = neighbourSectionsRelation
            };

            // shp21 and shp22 share the wire input with shp1 and shp2. They differ only in Label
            // and in their dimension rows: shp21 has one size and shp22 has two.
            var shp21 = new SectionalCabinet
            {
                Frame = frame,

                Label = "ШЭ-СК-20-25-У3",
                Input = input1,
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionsRelation
            };

            var shp22 = new SectionalCabinet
            {
                Frame = frame,

                Label = "ШЭ-СК-21-25-У3",
                Input = input1,
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionsRelation
            };

            // The sectional cabinet that shares the busbar input with shp4.
            var shp23 = new SectionalCabinet
            {
                Frame = frame,

                Label = "ШЭ-СШ-22-25-У3",
                Input = input2,
                Current = currentValue2500,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionsRelation
            };

            // Size options for the sectional cabinets. shp20 and shp22 both get 650x1000 and
            // 800x600, shp21 gets 650x600, and shp23 gets 800x1000 and 650x600.
            var panelDimensionsForSections = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                       // The row order here only groups the entries for reading; each row stands
                       // alone and holds one cabinet and one size.
                       Panel = shp20,
                    Dimension = dimension650x1000
                },
                new CabinetDimension
                {
                       Panel = shp20,
                    Dimension = dimension800x600
                },

                new CabinetDimension
                {
                       Panel = shp21,
                    Dimension = dimension650x600
                },

                new CabinetDimension
                {
                       Panel = shp22,
                    Dimension = dimension650x1000
                },
                new CabinetDimension
                {
                       Panel = shp22,
                    Dimension = dimension800x600
                },

                new CabinetDimension
                {
                       Panel = shp23,
                    Dimension = dimension800x1000
                },
                new CabinetDimension
                {
                       Panel = shp23,
                    Dimension = dimension650x600
                }
            };

            // The two shared inputs are added explicitly before the cabinets that reference them.
            // Because the cabinets hold these same instances, each input is tracked once and not
            // duplicated.
            context.Inputs.Add(input1);
            context.Inputs.Add(input2);
            // Inlet cabinets are added through their own set. The looked-up frame, panel type and
            // other reference objects are already tracked as existing rows, so they are only
            // referenced here.
            context.InletCabinets.AddRange(new InletCabinet[] { shp1, shp2, shp4 });
            // PanelDimensions is filled three times, once for each cabinet group, and all three
            // lists end up in the same set.
            context.PanelDimensions.AddRange(panelDimensions);
            // All fifteen line cabinets are added, including shp17, which has dimensions but no
            // output rows.
            context.LineCabinets.AddRange(new LineCabinet[] { shp5, shp6, shp7, shp8, shp9, shp10, shp11, shp12, shp13, shp14, shp15, shp16, shp17, shp18, shp19 });
            // The join rows point at outputs that were already added to the context during
            // construction, so they link to those same tracked Output objects.
            context.CabinetOutputs.AddRange(cabinetOutputs);
            context.PanelDimensions.AddRange(lineCabinetDimensions);
            // The four sectional cabinets are added last; their dimension rows follow on the next
            // line.
            context.SectionalCabinets.AddRange(new SectionalCabinet[] { shp20, shp21, shp22, shp23 });
            context.PanelDimensions.AddRange(panelDimensionsForSections);

            // One SaveChanges writes every row added above. Entity Framework runs it in a single
            // transaction, so a constraint failure stores none of them. Entity Framework also
            // orders the inserts by their relationships, not by the order of the Add calls.
            context.SaveChanges();
        }
    }
}
