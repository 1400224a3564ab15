/*
 * Populates the database with the cabinet catalogue for the frame named "Prisma Plus P". It first
 * looks up reference rows: frame, sizes, input numbers, connection types, current, panel type and
 * section relations. It then builds eleven inlet, fifteen line-feeder and four sectional cabinets
 * on that frame. Each cabinet is linked to its feeder outputs through CabinetOutput rows and to
 * its sizes through CabinetDimension rows. Outputs are queued on the context as each cabinet is
 * built, while the inputs, cabinets and join rows are queued only at the end. Nothing reaches the
 * database until the single SaveChanges call on the last line.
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
        /// Expects a context whose reference tables are already filled and saved. Each lookup below
        /// is a LINQ query sent to the database, and such a query does not return entities that are
        /// only in the Added state in the context. The method returns nothing; its effect is the
        /// set of rows committed by the SaveChanges at the end. It is static and touches no state
        /// except the context it is given.
        /// </summary>
        private static void CreatePanels160(NkuContext context)
        {
            // FirstOrDefault returns null when no frame has this name, and every cabinet below
            // would then get a null Frame instead of failing here. All thirty cabinets share this
            // one tracked Frame instance, so no new frame row is created for them.
            Frame frame160 = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            // Each size is matched on both Width and Depth, so 650x800 and 650x400 resolve to
            // different rows. No ordering is given, so if several rows share a pair, whichever the
            // database returns first is used. If none match, the variable is null and every
            // CabinetDimension built from it gets a null Dimension reference.
            Dimension frameDimension650_800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);
            // 650x400 is the narrowest option. It is used alone for inlet cabinet 9 and sectional
            // cabinet 28, and together with other sizes for inlet cabinet 11 and line cabinet 25.
            Dimension frameDimension650_400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            // 950x400 appears only in the inlet cabinets' size lists, never for line or sectional
            // cabinets.
            Dimension frameDimension950_400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            // 1050x400 is shared by the inlet cabinets that use the three-size pattern and by line
            // cabinet 25.
            Dimension frameDimension1050_400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);

            // These three sizes serve mostly the line and sectional cabinets. 800x800 and 1200x400
            // go to every line cabinet except 25. 800x400 goes only to line cabinet 26 and to
            // sectional cabinets 27, 29 and 30.
            Dimension frameDimension800_800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            Dimension frameDimension1200_400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            Dimension frameDimension800_400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);

            // Both Input objects built below reference inputNumberOne.
            InputsNumber inputNumberOne = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            InputsNumber inputNumberTwo = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");

            // Busbar is looked up with FirstOrDefault, so a missing row leaves it null. Wire on
            // the next line uses First, which throws InvalidOperationException when no row is
            // named "Wire". That stops the method before any entity has been queued on the
            // context.
            InputConnectionType busbarConnectionType = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            InputConnectionType wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");

            // The 1600 current row is matched by its Value. It is set on both inputs and on every
            // line and sectional cabinet, so all of them point at this one tracked row rather than
            // new copies.
            Current current1600 = context.Currents.FirstOrDefault(x => x.Value == 1600);

            // Every cabinet in this method receives this same panel type.
            PanelType mainPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // The two Input objects are built once and shared. Every wire-connected inlet or
            // sectional cabinet points at inputWireOneSection1600, and every busbar one at
            // inputBusbarOneSection1600. Because the cabinets hold the same instances, Entity
            // Framework inserts one row for each input and points all those cabinets at it, rather
            // than creating an input row per cabinet.
            Model.Input inputWireOneSection1600 = new Model.Input { InputConnectionType = wireConnectionType, InputsNumber = inputNumberOne, Current = current1600 };
            Model.Input inputBusbarOneSection1600 = new Model.Input { InputConnectionType = busbarConnectionType, InputsNumber = inputNumberOne, Current = current1600 };

            
            // Each Output is its own instance even when its CurrentValue repeats, so each becomes
            // a separate row. Each one is linked to a single cabinet by a CabinetOutput row
            // further down.
            Model.Output output1250i = new Model.Output { CurrentValue = 1250 };
            // AddRange over a one-element array has the same effect as Add. The Output only moves
            // to the Added state here and is written at the final SaveChanges.
            context.Outputs.AddRange(new Model.Output[] { output1250i });
            // The cabinet is only constructed here; it joins the context through the
            // InletCabinets.AddRange near the end. Its single 1250 feeder is attached through the
            // CabinetOutput list, not through a property on the cabinet. Across cabinets 1 to 11,
            // labels containing ВК use the wire input and labels containing ВШ use the busbar
            // input.
            Model.InletCabinet inletCabinet12501 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-1-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 2 mirrors cabinet 1 with the busbar input. It needs its own 1250 Output
            // instance, because reusing output1250i would link one output row to both cabinets.
            Model.Output output1250i2 = new Model.Output { CurrentValue = 1250 };
            // Queued separately from output1250i, so the two 1250 feeders end up as two distinct
            // rows.
            context.Outputs.AddRange(new Model.Output[] { output1250i2 });
            // Apart from Label and Input, every property matches cabinet 1.
            Model.InletCabinet inletCabinet12502 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВШ-2-16-У3",
                Input = inputBusbarOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinets 3 and 4 repeat the wire/busbar pair of cabinets 1 and 2, with one 800
            // feeder each.
            Model.Output output800i = new Model.Output { CurrentValue = 800 };
            context.Outputs.AddRange(new Model.Output[] { output800i });
            // Wire-input member of the 800 pair.
            Model.InletCabinet inletCabinet8003 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-3-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // A second, separate 800 output for the busbar cabinet 4.
            Model.Output output800i2 = new Model.Output { CurrentValue = 800 };
            context.Outputs.AddRange(new Model.Output[] { output800i2 });
            // Busbar-input member of the 800 pair.
            Model.InletCabinet inletCabinet8004 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВШ-4-16-У3",
                Input = inputBusbarOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };


            // From here each pair gets more feeders at a lower current. Cabinets 5 and 6 each have
            // two 630 outputs, and cabinets 7 and 8 each have three 250 outputs. Over the four
            // feeder-carrying pairs, the count per cabinet goes 1, 1, 2, 3 as the current goes
            // 1250, 800, 630, 250.
            Model.Output output630i = new Model.Output { CurrentValue = 630 };
            Model.Output output630i2 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Model.Output[] { output630i, output630i2 });
            // Cabinet 5 uses the wire input; both 630 outputs queued just above are linked to it.
            Model.InletCabinet inletCabinet6305 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-5-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Two more 630 instances, linked only to cabinet 6.
            Model.Output output630i3 = new Model.Output { CurrentValue = 630 };
            Model.Output output630i4 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Model.Output[] { output630i3, output630i4 });
            // Busbar counterpart of cabinet 5.
            Model.InletCabinet inletCabinet6306 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВШ-6-16-У3",
                Input = inputBusbarOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };



            // Three 250 outputs, all linked to cabinet 7 below.
            Model.Output output250i = new Model.Output { CurrentValue = 250 };
            Model.Output output250i2 = new Model.Output { CurrentValue = 250 };
            Model.Output output250i3 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output250i, output250i2, output250i3 });
            // Wire-input cabinet with three feeders, the most of any inlet cabinet here.
            Model.InletCabinet inletCabinet2507 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-7-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Three further 250 instances, kept distinct from those of cabinet 7 and linked only
            // to cabinet 8.
            Model.Output output250i4 = new Model.Output { CurrentValue = 250 };
            Model.Output output250i5 = new Model.Output { CurrentValue = 250 };
            Model.Output output250i6 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output250i4, output250i5, output250i6 });
            // Busbar counterpart of cabinet 7.
            Model.InletCabinet inletCabinet2508 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВШ-8-16-У3",
                Input = inputBusbarOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };


            // Cabinets 9, 10 and 11 get no Output objects and appear in no CabinetOutput row, so
            // they are stored without feeders. Despite the 800 in their variable names, nothing
            // here ties them to an 800 current. They differ only in input type and in the size
            // rows assigned below.
            Model.InletCabinet inletCabinet8009 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-9-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

           

            // Built identically to cabinet 9; the two differ only in their CabinetDimension rows.
            Model.InletCabinet inletCabinet80010 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВК-10-16-У3",
                Input = inputWireOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // The busbar-input member of this feederless group.
            Model.InletCabinet inletCabinet80011 = new Model.InletCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ВШ-11-16-У3",
                Input = inputBusbarOneSection1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            

            // This list holds the feeder links for all inlet cabinets that have
            // feeders, 14 links in total: 1+1+1+1+2+2+3+3. Each link pairs a cabinet with one of
            // the Output instances built for it above.
            var inletCabinetOutputs = new List<Model.CabinetOutput>
            {
                 new Model.CabinetOutput { Panel = inletCabinet12501, Output = output1250i },
                 new Model.CabinetOutput { Panel = inletCabinet12502, Output = output1250i2 },

                 new Model.CabinetOutput { Panel = inletCabinet8003, Output = output800i },
                 new Model.CabinetOutput { Panel = inletCabinet8004, Output = output800i2 },

                 new Model.CabinetOutput { Panel = inletCabinet6305, Output = output630i },
                 new Model.CabinetOutput { Panel = inletCabinet6305, Output = output630i2 },

                 new Model.CabinetOutput { Panel = inletCabinet6306, Output = output630i3 },
                 new Model.CabinetOutput { Panel = inletCabinet6306, Output = output630i4 },

                 new Model.CabinetOutput { Panel = inletCabinet2507, Output = output250i },
                 new Model.CabinetOutput { Panel = inletCabinet2507, Output = output250i2 },
                 new Model.CabinetOutput { Panel = inletCabinet2507, Output = output250i3 },

                 new Model.CabinetOutput { Panel = inletCabinet2508, Output = output250i4 },
                 new Model.CabinetOutput { Panel = inletCabinet2508, Output = output250i5 },
                 new Model.CabinetOutput { Panel = inletCabinet2508, Output = output250i6 }
            };



            // This list holds the allowed sizes for all eleven inlet cabinets.
            // Most of them get the same three sizes: 650x800, 950x400 and 1050x400. Cabinet 9 is
            // allowed only 650x400, cabinet 11 gets 650x800 and 650x400, and cabinet 10 follows
            // the common three-size pattern.
            var inletCabinetDimensions = new List<Model.CabinetDimension>
            {
                 new Model.CabinetDimension { Panel = inletCabinet12501, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet12501, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet12501, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet12502, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet12502, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet12502, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet8003, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet8003, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet8003, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet8004, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet8004, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet8004, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet6305, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet6305, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet6305, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet6306, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet6306, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet6306, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet2507, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet2507, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet2507, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet2508, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet2508, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet2508, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet8009, Dimension = frameDimension650_400 },

                 new Model.CabinetDimension { Panel = inletCabinet80010, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet80010, Dimension = frameDimension950_400 },
                 new Model.CabinetDimension { Panel = inletCabinet80010, Dimension = frameDimension1050_400 },

                 new Model.CabinetDimension { Panel = inletCabinet80011, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = inletCabinet80011, Dimension = frameDimension650_400 }
            };

            // Line cabinets carry Current directly and have no Input. Each gets current1600. For
            // cabinets 12 to 17, the number of 630 feeders rises by one per cabinet (0, 1, 2, 3,
            // 4, 5), while the 250 feeders go 6, 5, 4, 2, 1, 0. Cabinets 12 to 14 therefore have
            // six feeders and 15 to 17 have five. Cabinet 12 has six 250 outputs.
            Model.Output output2509 = new Model.Output { CurrentValue = 250 };
            Model.Output output25010 = new Model.Output { CurrentValue = 250 };
            Model.Output output25011 = new Model.Output { CurrentValue = 250 };
            Model.Output output25012 = new Model.Output { CurrentValue = 250 };
            Model.Output output25013 = new Model.Output { CurrentValue = 250 };
            Model.Output output25014 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output2509, output25010, output25011, output25012, output25013, output25014 });
            // The trailing number in each line cabinet's variable name matches the number in its
            // label. The leading 250 is the same in all fifteen names and does not follow the
            // cabinet's feeder currents.
            Model.LineCabinet lineCabinet25012 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-12-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 13 has one 630 output and five 250 outputs.
            Model.Output output63015 = new Model.Output { CurrentValue = 630 };
            Model.Output output2515 = new Model.Output { CurrentValue = 250 };
            Model.Output output25016 = new Model.Output { CurrentValue = 250 };
            Model.Output output25017 = new Model.Output { CurrentValue = 250 };
            Model.Output output25018 = new Model.Output { CurrentValue = 250 };
            Model.Output output25019 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63015, output2515, output25016, output25017, output25018, output25019 });
            // Same properties as cabinet 12 except the label; only the linked outputs differ.
            Model.LineCabinet lineCabinet25013 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-13-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 14 has two 630 outputs and four 250 outputs.
            Model.Output output63020 = new Model.Output { CurrentValue = 630 };
            Model.Output output63021 = new Model.Output { CurrentValue = 630 };
            Model.Output output2520 = new Model.Output { CurrentValue = 250 };
            Model.Output output25021 = new Model.Output { CurrentValue = 250 };
            Model.Output output25022 = new Model.Output { CurrentValue = 250 };
            Model.Output output25023 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63020, output63021, output2520, output25021, output25022, output25023 });
            Model.LineCabinet lineCabinet25014 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-14-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 15 drops to five feeders: three 630 and two 250.
            Model.Output output63024 = new Model.Output { CurrentValue = 630 };
            Model.Output output63025 = new Model.Output { CurrentValue = 630 };
            Model.Output output63026 = new Model.Output { CurrentValue = 630 };
            Model.Output output25024 = new Model.Output { CurrentValue = 250 };
            Model.Output output25025 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63024, output63025, output63026, output25024, output25025 });
            Model.LineCabinet lineCabinet25015 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-15-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 16 has four 630 outputs and one 250 output.
            Model.Output output63027 = new Model.Output { CurrentValue = 630 };
            Model.Output output63028 = new Model.Output { CurrentValue = 630 };
            Model.Output output63029 = new Model.Output { CurrentValue = 630 };
            Model.Output output63030 = new Model.Output { CurrentValue = 630 };
            Model.Output output25026 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63027, output63028, output63029, output63030, output25026 });
            Model.LineCabinet lineCabinet25016 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-16-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 17 has five 630 outputs and no 250 outputs.
            Model.Output output63031 = new Model.Output { CurrentValue = 630 };
            Model.Output output63032 = new Model.Output { CurrentValue = 630 };
            Model.Output output63033 = new Model.Output { CurrentValue = 630 };
            Model.Output output63034 = new Model.Output { CurrentValue = 630 };
            Model.Output output63035 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Model.Output[] { output63031, output63032, output63033, output63034, output63035 });
            Model.LineCabinet lineCabinet25017 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-17-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinets 18 to 23 restart the 630/250 progression and set ActiRailNumber: 2 for 18
            // to 22, 3 for 23 and 6 for 24. Cabinets 12 to 17, 25 and 26 leave it at its default.
            // Cabinet 18 has five 250 outputs.
            Model.Output output2536 = new Model.Output { CurrentValue = 250 };
            Model.Output output25037 = new Model.Output { CurrentValue = 250 };
            Model.Output output25038 = new Model.Output { CurrentValue = 250 };
            Model.Output output25039 = new Model.Output { CurrentValue = 250 };
            Model.Output output25040 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output2536, output25037, output25038, output25039, output25040 });
            Model.LineCabinet lineCabinet25018 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-18-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Cabinet 19 has one 630 output and four 250 outputs.
            Model.Output output63041 = new Model.Output { CurrentValue = 630 };
            Model.Output output25042 = new Model.Output { CurrentValue = 250 };
            Model.Output output25043 = new Model.Output { CurrentValue = 250 };
            Model.Output output25044 = new Model.Output { CurrentValue = 250 };
            Model.Output output25045 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63041, output25042, output25043, output25044, output25045 });
            Model.LineCabinet lineCabinet25019 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-19-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Cabinet 20 has two 630 outputs and three 250 outputs.
            Model.Output output63046 = new Model.Output { CurrentValue = 630 };
            Model.Output output63047 = new Model.Output { CurrentValue = 630 };
            Model.Output output25048 = new Model.Output { CurrentValue = 250 };
            Model.Output output25049 = new Model.Output { CurrentValue = 250 };
            Model.Output output25050 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63046, output63047, output25048, output25049, output25050 });
            Model.LineCabinet lineCabinet25020 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-20-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Cabinet 21 drops to four feeders: three 630 and one 250.
            Model.Output output63051 = new Model.Output { CurrentValue = 630 };
            Model.Output output63052 = new Model.Output { CurrentValue = 630 };
            Model.Output output63053 = new Model.Output { CurrentValue = 630 };
            Model.Output output25054 = new Model.Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Model.Output[] { output63051, output63052, output63053, output25054 });
            Model.LineCabinet lineCabinet25021 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-21-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Cabinet 22 has four 630 outputs.
            Model.Output output63055 = new Model.Output { CurrentValue = 630 };
            Model.Output output63056 = new Model.Output { CurrentValue = 630 };
            Model.Output output63057 = new Model.Output { CurrentValue = 630 };
            Model.Output output63058 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Model.Output[] { output63055, output63056, output63057, output63058 });
            Model.LineCabinet lineCabinet25022 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-22-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // Cabinet 23 has three 630 outputs and no 250 outputs.
            Model.Output output63059 = new Model.Output { CurrentValue = 630 };
            Model.Output output63060 = new Model.Output { CurrentValue = 630 };
            Model.Output output63061 = new Model.Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Model.Output[] { output63059, output63060, output63061 });
            Model.LineCabinet lineCabinet25023 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-23-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };

            // Cabinet 24 gets no Output objects and is left out of lineCabinetOutputs, so it is
            // saved without feeders. It still has the two usual line-cabinet sizes and the highest
            // ActiRailNumber, 6.
            Model.LineCabinet lineCabinet25024 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-24-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };

            // Cabinets 25 and 26 use 1000 feeders, one and two respectively, and do not set
            // ActiRailNumber. Cabinet 25 is also the only line cabinet sized on the 650-wide
            // frames: 650x800, 1050x400 and 650x400.
            Model.Output output100062 = new Model.Output { CurrentValue = 1000 };
            context.Outputs.AddRange(new Model.Output[] { output100062 });
            Model.LineCabinet lineCabinet25025 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-25-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Cabinet 26 has two distinct 1000 outputs. It takes the usual 800x800 and 1200x400
            // sizes plus 800x400.
            Model.Output output100063 = new Model.Output { CurrentValue = 1000 };
            Model.Output output100064 = new Model.Output { CurrentValue = 1000 };
            context.Outputs.AddRange(new Model.Output[] { output100063, output100064 });
            Model.LineCabinet lineCabinet25026 = new Model.LineCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-ЛП-26-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            
            
            // This list links feeders for every line-feeder cabinet except 24,
            // 66 links in total. Each Output instance appears exactly once, so no feeder row is
            // shared between cabinets.
            var lineCabinetOutputs = new List<Model.CabinetOutput>
            {
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output2509 },
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output25010 },
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output25011 },
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output25012 },
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output25013 },
                new Model.CabinetOutput { Panel = lineCabinet25012, Output = output25014 },

                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output63015 },
                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output2515 },
                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output25016 },
                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output25017 },
                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output25018 },
                new Model.CabinetOutput { Panel = lineCabinet25013, Output = output25019 },

                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output63020 },
                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output63021 },
                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output2520 },
                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output25021 },
                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output25022 },
                new Model.CabinetOutput { Panel = lineCabinet25014, Output = output25023 },

                new Model.CabinetOutput { Panel = lineCabinet25015, Output = output63024 },
                new Model.CabinetOutput { Panel = lineCabinet25015, Output = output63025 },
                new Model.CabinetOutput { Panel = lineCabinet25015, Output = output63026 },
                new Model.CabinetOutput { Panel = lineCabinet25015, Output = output25024 },
                new Model.CabinetOutput { Panel = lineCabinet25015, Output = output25025 },

                new Model.CabinetOutput { Panel = lineCabinet25016, Output = output63027 },
                new Model.CabinetOutput { Panel = lineCabinet25016, Output = output63028 },
                new Model.CabinetOutput { Panel = lineCabinet25016, Output = output63029 },
                new Model.CabinetOutput { Panel = lineCabinet25016, Output = output63030 },
                new Model.CabinetOutput { Panel = lineCabinet25016, Output = output25026 },

                new Model.CabinetOutput { Panel = lineCabinet25017, Output = output63031 },
                new Model.CabinetOutput { Panel = lineCabinet25017, Output = output63032 },
                new Model.CabinetOutput { Panel = lineCabinet25017, Output = output63033 },
                new Model.CabinetOutput { Panel = lineCabinet25017, Output = output63034 },
                new Model.CabinetOutput { Panel = lineCabinet25017, Output = output63035 },

                new Model.CabinetOutput { Panel = lineCabinet25018, Output = output2536 },
                new Model.CabinetOutput { Panel = lineCabinet25018, Output = output25037 },
                new Model.CabinetOutput { Panel = lineCabinet25018, Output = output25038 },
                new Model.CabinetOutput { Panel = lineCabinet25018, Output = output25039 },
                new Model.CabinetOutput { Panel = lineCabinet25018, Output = output25040 },

                new Model.CabinetOutput { Panel = lineCabinet25019, Output = output63041 },
                new Model.CabinetOutput { Panel = lineCabinet25019, Output = output25042 },
                new Model.CabinetOutput { Panel = lineCabinet25019, Output = output25043 },
                new Model.CabinetOutput { Panel = lineCabinet25019, Output = output25044 },
                new Model.CabinetOutput { Panel = lineCabinet25019, Output = output25045 },

                new Model.CabinetOutput { Panel = lineCabinet25020, Output = output63046 },
                new Model.CabinetOutput { Panel = lineCabinet25020, Output = output63047 },
                new Model.CabinetOutput { Panel = lineCabinet25020, Output = output25048 },
                new Model.CabinetOutput { Panel = lineCabinet25020, Output = output25049 },
                new Model.CabinetOutput { Panel = lineCabinet25020, Output = output25050 },

                new Model.CabinetOutput { Panel = lineCabinet25021, Output = output63051 },
                new Model.CabinetOutput { Panel = lineCabinet25021, Output = output63052 },
                new Model.CabinetOutput { Panel = lineCabinet25021, Output = output63053 },
                new Model.CabinetOutput { Panel = lineCabinet25021, Output = output25054 },

                new Model.CabinetOutput { Panel = lineCabinet25022, Output = output63055 },
                new Model.CabinetOutput { Panel = lineCabinet25022, Output = output63056 },
                new Model.CabinetOutput { Panel = lineCabinet25022, Output = output63057 },
                new Model.CabinetOutput { Panel = lineCabinet25022, Output = output63058 },

                new Model.CabinetOutput { Panel = lineCabinet25023, Output = output63059 },
                new Model.CabinetOutput { Panel = lineCabinet25023, Output = output63060 },
                new Model.CabinetOutput { Panel = lineCabinet25023, Output = output63061 },

                new Model.CabinetOutput { Panel = lineCabinet25025, Output = output100062 },

                new Model.CabinetOutput { Panel = lineCabinet25026, Output = output100063 },
                new Model.CabinetOutput { Panel = lineCabinet25026, Output = output100064 }

            };

            // Cabinets 12 to 24 each get two rows, 800x800 and 1200x400, and cabinets 25 and 26
            // get three each. That gives 13 × 2 + 3 + 3 = 32 CabinetDimension rows. The same
            // Dimension instance appears in many rows, so sizes are shared rows, not copies.
            var lineCabinetDimensions = new List<Model.CabinetDimension>
            {
                 new Model.CabinetDimension { Panel = lineCabinet25012, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25012, Dimension = frameDimension1200_400 },
                    
                 new Model.CabinetDimension { Panel = lineCabinet25013, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25013, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25014, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25014, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25015, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25015, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25016, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25016, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25017, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25017, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25018, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25018, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25019, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25019, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25020, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25020, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25021, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25021, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25022, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25022, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25023, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25023, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25024, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25024, Dimension = frameDimension1200_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25025, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25025, Dimension = frameDimension1050_400 },
                 new Model.CabinetDimension { Panel = lineCabinet25025, Dimension = frameDimension650_400 },

                 new Model.CabinetDimension { Panel = lineCabinet25026, Dimension = frameDimension800_800 },
                 new Model.CabinetDimension { Panel = lineCabinet25026, Dimension = frameDimension1200_400 },
                 new Model.CabinetDimension { Panel = lineCabinet25026, Dimension = frameDimension800_400 }

            };




            // Both relations are found by name. A missing name leaves the variable null, and the
            // cabinets using it get no SectionsRelation. Cabinet 27 uses Neighbor; cabinets 28 to
            // 30 use Remote.
            var sectionRelationNeighbor = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var sectionRelationRemote = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");
            // Cabinet 27 is the only sectional cabinet without an Input; like the line cabinets,
            // it carries only current1600. It is also the only one linked to the Neighbor
            // relation.
            Model.SectionalCabinet sectionalCabinet260127 = new Model.SectionalCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-С-27-16-У3",
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = sectionRelationNeighbor
            };

            // Cabinets 28 and 29 have identical properties apart from their labels; they differ
            // only in the sizes assigned below. The СК labels here go with the wire input,
            // mirroring the ВК convention of the inlet cabinets.
            Model.SectionalCabinet sectionalCabinet260128 = new Model.SectionalCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-СК-28-16-У3",
                Input = inputWireOneSection1600,
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = sectionRelationRemote
            };

            Model.SectionalCabinet sectionalCabinet260129 = new Model.SectionalCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-СК-29-16-У3",
                Input = inputWireOneSection1600,
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = sectionRelationRemote
            };
            
            // The only sectional cabinet on the busbar input; its СШ label parallels the ВШ inlet
            // labels.
            Model.SectionalCabinet sectionalCabinet260130 = new Model.SectionalCabinet()
            {
                Frame = frame160,
                Label = "ШЭ-СШ-30-16-У3",
                Input = inputBusbarOneSection1600,
                Current = current1600,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = sectionRelationRemote
            };


            // This list covers all four sectional cabinets. Cabinet 28 is
            // allowed only 650x400. The others get 650x800 and 800x400. No CabinetOutput list is
            // built for sectional cabinets, so they are saved without feeders.
            var sectionalCabinetDimensions = new List<Model.CabinetDimension>
            {
                 new Model.CabinetDimension { Panel = sectionalCabinet260127, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = sectionalCabinet260127, Dimension = frameDimension800_400 },

                 new Model.CabinetDimension { Panel = sectionalCabinet260128, Dimension = frameDimension650_400 },

                 new Model.CabinetDimension { Panel = sectionalCabinet260129, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = sectionalCabinet260129, Dimension = frameDimension800_400 },

                 new Model.CabinetDimension { Panel = sectionalCabinet260130, Dimension = frameDimension650_800 },
                 new Model.CabinetDimension { Panel = sectionalCabinet260130, Dimension = frameDimension800_400 }
            };

            // The inputs are added explicitly here. The cabinets that reference them would also
            // pull them into the context when added, and adding an instance that is already Added
            // has no further effect, so each input is still inserted once.
            context.Inputs.Add(inputWireOneSection1600);
            context.Inputs.Add(inputBusbarOneSection1600);
            // All eleven inlet cabinets are queued, including 9, 10 and 11, which have no feeder
            // rows. Adding an entity also picks up any related objects reachable through its
            // properties that the context does not yet track.
            context.InletCabinets.AddRange(new Model.InletCabinet[] { inletCabinet12501, inletCabinet12502, inletCabinet8003, inletCabinet8004, inletCabinet6305, inletCabinet6306, inletCabinet2507, inletCabinet2508, inletCabinet8009, inletCabinet80010, inletCabinet80011 });
            // The join rows point at cabinets and outputs that are already tracked as Added.
            // Entity Framework orders the inserts so that those rows exist before the join rows
            // that reference them.
            context.CabinetOutputs.AddRange(inletCabinetOutputs);
            // Adds the 29 inlet size rows: eight cabinets with three sizes each, plus one, three
            // and two rows for cabinets 9, 10 and 11.
            context.PanelDimensions.AddRange(inletCabinetDimensions);

            // All fifteen line cabinets, 12 to 26, are queued. Cabinet 24 is included for its size
            // rows even though it has no feeders.
            context.LineCabinets.AddRange(new Model.LineCabinet[] { lineCabinet25012, lineCabinet25013, lineCabinet25014, lineCabinet25015, lineCabinet25016, lineCabinet25017, lineCabinet25018, lineCabinet25019, lineCabinet25020, lineCabinet25021, lineCabinet25022, lineCabinet25023, lineCabinet25024, lineCabinet25025, lineCabinet25026  });
            // Queues the feeder links of the line cabinets; outputs queued earlier but never
            // linked would still be inserted, just with no cabinet pointing at them.
            context.CabinetOutputs.AddRange(lineCabinetOutputs);
            // Queues the 32 line-cabinet size rows counted above.
            context.PanelDimensions.AddRange(lineCabinetDimensions);

            // Queues the four sectional cabinets, 27 to 30, together with their seven size rows on
            // the next line.
            context.SectionalCabinets.AddRange(new Model.SectionalCabinet[] { sectionalCabinet260127, sectionalCabinet260128, sectionalCabinet260129, sectionalCabinet260130 });
            context.PanelDimensions.AddRange(sectionalCabinetDimensions);
            // This one SaveChanges writes everything queued since the start of the method. Entity
            // Framework runs it in a single transaction, so if any insert fails, none of this
            // method's rows is kept and the exception reaches the caller.
            context.SaveChanges();
        }
    }
}
