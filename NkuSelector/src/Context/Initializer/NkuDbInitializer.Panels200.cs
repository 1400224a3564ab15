/*
 * Seeds the database with one family of cabinets for one frame and a 2000 A current: inlet, line
 * and sectional cabinets, with their inputs, their outgoing outputs and the sizes each may have.
 * It first reads reference rows that earlier seeding has already saved. It then builds new entity
 * objects that point at those rows and at one another, and links cabinets to sizes and to outputs
 * through separate join objects. Nothing reaches the database until the final SaveChanges, so the
 * whole graph is inserted in one call. The class inherits from DropCreateDatabaseAlways, so these
 * rows go into a database that is dropped and rebuilt each time the initializer runs.
 */
namespace NkuSelector.Context.Initializer
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using NkuSelector.Model;
    internal partial class NkuDbInitializer: DropCreateDatabaseAlways<NkuContext>
    {
        /// <summary>
        /// Takes the context shared with the other seeding steps and returns nothing; its effect is
        /// the rows saved at the end. The lookups at the top are LINQ to Entities queries, which
        /// run against the database. They see only rows saved before this call: an entity added to
        /// the context but not yet saved would not be found, and the lookup would yield null.
        /// </summary>
        private static void CreatePanels200(NkuContext context)
        {
            // FirstOrDefault yields null when no frame has this exact name, and every cabinet
            // below would then carry a null Frame. The found entity is tracked by this context, so
            // assigning it to the new cabinets makes them reference the existing row rather than
            // insert a copy of it.
            var prisma = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            // Dimensions are matched on Width and Depth only. Height and MountingType are not
            // checked and no ordering is given, so if several stored rows share a width and depth,
            // any one of them may be returned.
            var dimension650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth==800);
            var dimension650x400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            var dimension950x400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            var dimension1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            // The Down names carry no size. This row is 800 wide and 800 deep, and together with
            // dimensionDown2 it forms the pair of sizes given to every line cabinet from section4
            // to section16 in cabinetDimensions1.
            var dimensionDown1 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            // 1200 wide and 400 deep, the second size of that pair. If either lookup returns null,
            // the join rows that use it will have no Dimension.
            var dimensionDown2 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            var dimensionDown3 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);

            // Found by name and reused as the MountingType of all six new dimensions created
            // below.
            var floorMounting = context.MountingType.FirstOrDefault(x => x.Name == "FloorMounted");
            // The single 2000 A current row. It is shared by both inputs and by every line and
            // sectional cabinet, so all of them reference one row.
            var current2000 = context.Currents.FirstOrDefault(x => x.Value == 2000);
            // Every cabinet created in this method gets this same panel type.
            var mainPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");

            // The sizes from here to dimension800x600 are new and are inserted by the AddRange on
            // Dimensions near the end. All six share Height 2000 and the floor mounting found
            // above. Each object becomes one row, so using the same variable in several
            // CabinetDimension entries points all of them at that row. For example,
            // dimension650x600 ends up linked to section1, section3, section17, section20 and
            // section22.
            Dimension dimension650x600 = new Dimension
            {
                Width = 650,
                Depth = 600,
                Height = 2000,
                MountingType = floorMounting
            };

            // Linked to section2, section3, section17, section19 and section21, which makes it the
            // most widely shared of the new sizes together with dimension650x600.
            Dimension dimension650x1000 = new Dimension
            {
                Width = 650,
                Depth = 1000,
                Height = 2000,
                MountingType = floorMounting
            };

            // Linked only to section2 and section17.
            Dimension dimension1050x600 = new Dimension
            {
                Width = 1050,
                Depth = 600,
                Height = 2000,
                MountingType = floorMounting
            };

            // Linked to section18 and section22.
            Dimension dimension800x1000 = new Dimension
            {
                Width = 800,
                Depth = 1000,
                Height = 2000,
                MountingType = floorMounting
            };

            // Linked only to section18.
            Dimension dimension1200x600 = new Dimension
            {
                Width = 1200,
                Depth = 600,
                Height = 2000,
                MountingType = floorMounting
            };

            // Linked to section18, section19 and section21.
            Dimension dimension800x600 = new Dimension
            {
                Width = 800,
                Depth = 600,
                Height = 2000,
                MountingType = floorMounting
            };


            // Both inputs below reference this row, found by its name "One".
            var oneInputNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var twoInputNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");

            // FirstOrDefault returns null if no "Busbar" row exists, and input2 would then have no
            // connection type.
            var busbarConnectionType = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // Unlike the other lookups, this one uses First. First throws
            // InvalidOperationException when no "Wire" row exists, so the method would stop here,
            // before anything has been added to the context.
            var wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");

            // Wire input for a single feed at 2000 A. The same object is assigned to section1,
            // section2, section20 and section21, so all four reference one Inputs row instead of
            // four copies.
            var input1 = new Input()
            {
                InputConnectionType = wireConnectionType,
                InputsNumber = oneInputNumber,
                Current = current2000
            };

            // Busbar version of the same input, shared by section3 and section22.
            var input2 = new Input()
            {
                InputConnectionType = busbarConnectionType,
                InputsNumber = oneInputNumber,
                Current = current2000
            };







            // Inlet cabinets carry an Input but set no Current of their own. section1 and section2
            // differ only in label and in the sizes linked to them in cabinetDimensions. Like
            // every cabinet in this method, each is given 24 modules per rail.
            InletCabinet section1 = new InletCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ВК-1-20-У3",
                Input = input1,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };



            // Same input as section1. It is given two sizes, 650x1000 and 1050x600, where section1
            // has only 650x600.
            InletCabinet section2 = new InletCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ВК-2-20-У3",
                Input = input1,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // The only inlet cabinet on the busbar input. Its sizes are 650x1000 and 650x600.
            InletCabinet section3 = new InletCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ВШ-3-20-У3",
                Input = input2,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };
            

            // Join objects between the inlet cabinets and their allowed sizes. There is one
            // CabinetDimension per pair, so a cabinet with two sizes appears twice. The list holds
            // five pairs: one for section1 and two each for section2 and section3. It stays a
            // plain local list until it is passed to PanelDimensions.AddRange near the end.
            List<CabinetDimension> cabinetDimensions = new List<CabinetDimension>()
            {
                new CabinetDimension
                {
                    // Panel accepts inlet, line and sectional cabinets alike in this method, so
                    // one join type serves all three size lists.
                    Panel = section1,
                    Dimension = dimension650x600,
                },    
                new CabinetDimension
                {
                    Panel = section2,
                    Dimension = dimension650x1000,
                },
                new CabinetDimension
                {
                    Panel = section2,
                    Dimension = dimension1050x600,
                },
                new CabinetDimension
                {
                    Panel = section3,
                    Dimension = dimension650x1000,
                },
                new CabinetDimension
                {
                    Panel = section3,
                    Dimension = dimension650x600,
                }
            };

            // The six 250 A outputs for section4. They are separate objects with equal values
            // because each becomes its own row with its own CabinetOutput link. A single shared
            // object would be stored as one row.
            Output output1_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output2_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output3_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output6_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Adding outputs before the cabinets that use them exist is allowed. Nothing is
            // written yet, and at SaveChanges Entity Framework orders the inserts so that
            // referenced rows come before the rows that point at them.
            context.Outputs.AddRange(new[] { output1_250, output2_250, output3_250, output4_250, output5_250, output6_250 });


            // Line cabinets take a Current instead of an Input. section4 has six 250 A outputs
            // and, like sections 5 to 16, the 800x800 and 1200x400 sizes. ActiRailNumber is not
            // set here; it is first set on section10.
            LineCabinet section4 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-4-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // The number in these variable names is the cabinet the output is linked to. The
            // CabinetOutput list below attaches the outputs named with 5 to section5, those named
            // with 6 to section6, and so on. The link list is what is stored.
            Output output1_5_630 = new Output()
            {
                CurrentValue = 630,
            };
            // Together with the 630 A output above, these five 250 A outputs make six for
            // section5.
            Output output2_5_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output3_5_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_5_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_5_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output6_5_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Six outputs for section5: one at 630 A and five at 250 A.
            context.Outputs.AddRange(new[] { output1_5_630, output2_5_250 , output3_5_250, output4_5_250 , output5_5_250, output6_5_250 });

            // The number in each label matches the number in the variable name, from section1 to
            // section22. The letter group before it differs by cabinet kind.
            LineCabinet section5 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-5-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };


            // Across sections 5 to 9, the number of 630 A outputs rises by one per cabinet:
            // section6 has two 630 A and four 250 A, section7 three and two, section8 four and
            // one, and section9 five 630 A with no 250 A.
            Output output1_6_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_6_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_6_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_6_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_6_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output6_6_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Six outputs for section6, the last line cabinet with six. Each line cabinet after it
            // has five or fewer.
            context.Outputs.AddRange(new[] { output1_6_630, output2_6_630, output3_6_250, output4_6_250, output5_6_250, output6_6_250 });


            // Linked to the six outputs above and to the same two looked-up sizes as section4.
            LineCabinet section6 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-6-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // section7 has three 630 A outputs followed by two at 250 A.
            Output output1_7_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_7_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_7_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output4_7_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_7_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Five outputs for section7.
            context.Outputs.AddRange(new[] { output1_7_630, output2_7_630, output3_7_630, output4_7_250, output5_7_250 });


            // Linked to the five outputs above and to the 800x800 and 1200x400 sizes.
            LineCabinet section7 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-7-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // section8 has four 630 A outputs and one 250 A.
            Output output1_8_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_8_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_8_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output4_8_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output5_8_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Five outputs for section8.
            context.Outputs.AddRange(new[] { output1_8_630, output2_8_630, output3_8_630, output4_8_630, output5_8_250 });

           
            LineCabinet section8 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-8-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // section9 has only 630 A outputs, five of them.
            Output output1_9_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_9_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_9_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output4_9_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output5_9_630 = new Output()
            {
                CurrentValue = 630,
            };

            // Five outputs for section9.
            context.Outputs.AddRange(new[] { output1_9_630, output2_9_630, output3_9_630, output4_9_630, output5_9_630 });


            // Ends the first run of line cabinets. From section10 on, the outputs begin again at
            // 250 A and ActiRailNumber is set.
            LineCabinet section9 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-9-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // section10 has five outputs, all at 250 A, like section4 but with one fewer.
            Output output1_10_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output2_10_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output3_10_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_10_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_10_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Five outputs for section10.
            context.Outputs.AddRange(new[] { output1_10_250, output2_10_250, output3_10_250, output4_10_250, output5_10_250 });


            // First cabinet with ActiRailNumber set. The value is 2 for sections 10 to 14, 3 for
            // section15 and 6 for section16. Cabinets that do not set it keep the property's
            // default.
            LineCabinet section10 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-10-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // section11 has one 630 A output and four 250 A, five in all.
            Output output1_11_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_11_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output3_11_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_11_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_11_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Five outputs for section11.
            context.Outputs.AddRange(new[] { output1_11_630, output2_11_250, output3_11_250, output4_11_250, output5_11_250 });


            LineCabinet section11 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-11-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // section12 has two 630 A outputs and three 250 A, still five in all.
            Output output1_12_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_12_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_12_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output4_12_250 = new Output()
            {
                CurrentValue = 250,
            };
            Output output5_12_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Five outputs for section12.
            context.Outputs.AddRange(new[] { output1_12_630, output2_12_630, output3_12_250, output4_12_250, output5_12_250 });


            LineCabinet section12 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-12-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // section13 has three 630 A outputs and one 250 A, four in all.
            Output output1_13_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_13_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_13_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output4_13_250 = new Output()
            {
                CurrentValue = 250,
            };

            // Four outputs for section13.
            context.Outputs.AddRange(new[] { output1_13_630, output2_13_630, output3_13_630, output4_13_250 });


            LineCabinet section13 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-13-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // section14 has four 630 A outputs and no 250 A.
            Output output1_14_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_14_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_14_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output4_14_630 = new Output()
            {
                CurrentValue = 630,
            };

            // Four outputs for section14.
            context.Outputs.AddRange(new[] { output1_14_630, output2_14_630, output3_14_630, output4_14_630 });


            LineCabinet section14 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-14-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // The three 630 A outputs linked to section15 in cabinetOutputs.
            Output output1_15_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output2_15_630 = new Output()
            {
                CurrentValue = 630,
            };
            Output output3_15_630 = new Output()
            {
                CurrentValue = 630,
            };

            // Three outputs for section15.
            context.Outputs.AddRange(new[] { output1_15_630, output2_15_630, output3_15_630 });


            // section15 gets ActiRailNumber 3 but no outputs of its own in this block. It is
            // linked below to the three 630 A outputs named with 15.
            LineCabinet section15 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-15-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };

            // The only line cabinet with no CabinetOutput entry at all. It still gets the 800x800
            // and 1200x400 sizes in cabinetDimensions1, and it has the largest ActiRailNumber, 6.
            LineCabinet section16 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-16-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };
            // This 1600 A output is linked to section17 below.
            Output output1_17_1600 = new Output()
            {
                CurrentValue = 1600,
            };

            // A one-element array, so the single output goes through the same AddRange call used
            // for the other groups.
            context.Outputs.AddRange(new[] { output1_17_1600 });


            // Unlike sections 4 to 16, section17 gets the new sizes 650x1000, 1050x600 and
            // 650x600, the same set the inlet cabinets use, instead of the looked-up 800x800 and
            // 1200x400 pair.
            LineCabinet section17 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-17-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // These two 1600 A outputs are linked to section18 below. section17 gets only the
            // single 1600 A output above.
            Output output1_18_1600 = new Output()
            {
                CurrentValue = 1600,
            };
            Output output2_18_1600 = new Output()
            {
                CurrentValue = 1600,
            };

            // Two 1600 A outputs for section18.
            context.Outputs.AddRange(new[] { output1_18_1600, output2_18_1600 });


            // The last line cabinet. Its sizes are 800x600, 800x1000 and 1200x600, none of which
            // is shared with section17.
            LineCabinet section18 = new LineCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-ЛП-18-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24
            };

            // Links each line cabinet to its outputs, grouped by cabinet from section4 to
            // section18. There are 62 entries: six each for sections 4 to 6, five each for
            // sections 7 to 12, four each for 13 and 14, three for 15, one for 17 and two for 18.
            // Each output created above appears in one entry, and section16 appears in none.
            List<CabinetOutput> cabinetOutputs = new List<CabinetOutput>()
            {
                new CabinetOutput
                {
                    // The Panel objects here are the same LineCabinet instances that are added to
                    // LineCabinets below, so each link points at a cabinet row being inserted in
                    // the same save, not at a second copy.
                    Panel = section4,
                    Output = output1_250
                },
                new CabinetOutput
                {
                    Panel = section4,
                    Output = output2_250
                },
                new CabinetOutput
                {
                    Panel = section4,
                    Output = output3_250
                },
                new CabinetOutput
                {
                    Panel = section4,
                    Output = output4_250
                },
                new CabinetOutput
                {
                    Panel = section4,
                    Output = output5_250
                },
                new CabinetOutput
                {
                    Panel = section4,
                    Output = output6_250
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output1_5_630
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output2_5_250
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output3_5_250
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output4_5_250
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output5_5_250
                },
                new CabinetOutput
                {
                    Panel = section5,
                    Output = output6_5_250
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output1_6_630
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output2_6_630
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output3_6_250
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output4_6_250
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output5_6_250
                },
                new CabinetOutput
                {
                    Panel = section6,
                    Output = output6_6_250
                },
                new CabinetOutput
                {
                    Panel = section7,
                    Output = output1_7_630
                },
                new CabinetOutput
                {
                    Panel = section7,
                    Output = output2_7_630
                },
                new CabinetOutput
                {
                    Panel = section7,
                    Output = output3_7_630
                },
                new CabinetOutput
                {
                    Panel = section7,
                    Output = output4_7_250
                },
                new CabinetOutput
                {
                    Panel = section7,
                    Output = output5_7_250
                },
                new CabinetOutput
                {
                    Panel = section8,
                    Output = output1_8_630
                },
                new CabinetOutput
                {
                    Panel = section8,
                    Output = output2_8_630
                },
                new CabinetOutput
                {
                    Panel = section8,
                    Output = output3_8_630
                },
                new CabinetOutput
                {
                    Panel = section8,
                    Output = output4_8_630
                },
                new CabinetOutput
                {
                    Panel = section8,
                    Output = output5_8_250
                },
                new CabinetOutput
                {
                    Panel = section9,
                    Output = output1_9_630
                },
                new CabinetOutput
                {
                    Panel = section9,
                    Output = output2_9_630
                },
                new CabinetOutput
                {
                    Panel = section9,
                    Output = output3_9_630
                },
                new CabinetOutput
                {
                    Panel = section9,
                    Output = output4_9_630
                },
                new CabinetOutput
                {
                    Panel = section9,
                    Output = output5_9_630
                },
                new CabinetOutput
                {
                    Panel = section10,
                    Output = output1_10_250
                },
                new CabinetOutput
                {
                    Panel = section10,
                    Output = output2_10_250
                },
                new CabinetOutput
                {
                    Panel = section10,
                    Output = output3_10_250
                },
                new CabinetOutput
                {
                    Panel = section10,
                    Output = output4_10_250
                },
                new CabinetOutput
                {
                    Panel = section10,
                    Output = output5_10_250
                },
                new CabinetOutput
                {
                    Panel = section11,
                    Output = output1_11_630
                },
                new CabinetOutput
                {
                    Panel = section11,
                    Output = output2_11_250
                },
                new CabinetOutput
                {
                    Panel = section11,
                    Output = output3_11_250
                },
                new CabinetOutput
                {
                    Panel = section11,
                    Output = output4_11_250
                },
                new CabinetOutput
                {
                    Panel = section11,
                    Output = output5_11_250
                },
                new CabinetOutput
                {
                    Panel = section12,
                    Output = output1_12_630
                },
                new CabinetOutput
                {
                    Panel = section12,
                    Output = output2_12_630
                },
                new CabinetOutput
                {
                    Panel = section12,
                    Output = output3_12_250
                },
                new CabinetOutput
                {
                    Panel = section12,
                    Output = output4_12_250
                },
                new CabinetOutput
                {
                    Panel = section12,
                    Output = output5_12_250
                },
                new CabinetOutput
                {
                    Panel = section13,
                    Output = output1_13_630
                },
                new CabinetOutput
                {
                    Panel = section13,
                    Output = output2_13_630
                },
                new CabinetOutput
                {
                    Panel = section13,
                    Output = output3_13_630
                },
                new CabinetOutput
                {
                    Panel = section13,
                    Output = output4_13_250
                },

                new CabinetOutput
                {
                    Panel = section14,
                    Output = output1_14_630
                },
                new CabinetOutput
                {
                    Panel = section14,
                    Output = output2_14_630
                },
                new CabinetOutput
                {
                    Panel = section14,
                    Output = output3_14_630
                },
                new CabinetOutput
                {
                    Panel = section14,
                    Output = output4_14_630
                },
                new CabinetOutput
                {
                    Panel = section15,
                    Output = output1_15_630
                },
                new CabinetOutput
                {
                    Panel = section15,
                    Output = output2_15_630
                },
                new CabinetOutput
                {
                    Panel = section15,
                    Output = output3_15_630
                },
                new CabinetOutput
                {
                    Panel = section17,
                    Output = output1_17_1600
                },
                new CabinetOutput
                {
                    Panel = section18,
                    Output = output1_18_1600
                },
                new CabinetOutput
                {
                    Panel = section18,
                    Output = output2_18_1600
                },
            };

            // Sizes for the line cabinets. The first 26 entries pair each of sections 4 to 16 with
            // the looked-up 800x800 and 1200x400 rows. section17 and section18 then get three of
            // the new sizes each, for 32 entries in all. Mixing the two kinds works because the
            // looked-up rows are tracked as existing, while the new ones are inserted by the
            // AddRange on Dimensions.
            List<CabinetDimension> cabinetDimensions1 = new List<CabinetDimension>()
            {
                new CabinetDimension
                {
                    // If dimensionDown1 or dimensionDown2 came back null, the entries using it
                    // would carry no dimension.
                    Panel = section4,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section4,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section5,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section5,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section6,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section6,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section7,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section7,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section8,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section8,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section9,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section9,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section10,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section10,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section11,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section11,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section12,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section12,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section13,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section13,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section14,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section14,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section15,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section15,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section16,
                    Dimension = dimensionDown1,
                },
                new CabinetDimension
                {
                    Panel = section16,
                    Dimension = dimensionDown2,
                },
                new CabinetDimension
                {
                    Panel = section17,
                    Dimension = dimension650x1000,
                },
                new CabinetDimension
                {
                    Panel = section17,
                    Dimension = dimension1050x600,
                },
                new CabinetDimension
                {
                    Panel = section17,
                    Dimension = dimension650x600,
                },
                new CabinetDimension
                {
                    Panel = section18,
                    Dimension = dimension800x600,
                },
                new CabinetDimension
                {
                    Panel = section18,
                    Dimension = dimension800x1000,
                },
                new CabinetDimension
                {
                    Panel = section18,
                    Dimension = dimension1200x600,
                }
            };


            // Found by name. "Neighbor" is given only to section19, and "Remote" to sections 20,
            // 21 and 22.
            var nearSectionRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            var remoteSectionRelation = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");

            // Sectional cabinets carry a Current and a SectionsRelation. section19 is the only one
            // with no Input.
            SectionalCabinet section19 = new SectionalCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-С-19-20-У3",
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = nearSectionRelation
            };

            // Shares input1 with section1, section2 and section21, so all four reference one
            // Inputs row.
            SectionalCabinet section20 = new SectionalCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-СК-20-20-У3",
                Input = input1,
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionRelation
            };

            // Same settings as section20 apart from the label and the sizes: it gets 650x1000 and
            // 800x600, where section20 gets only 650x600.
            SectionalCabinet section21 = new SectionalCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-СК-21-20-У3",
                Input = input1,
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionRelation
            };

            // Takes the busbar input2, shared with section3.
            SectionalCabinet section22 = new SectionalCabinet()
            {
                Frame = prisma,
                Label = "ШЭ-СШ-22-20-У3",
                Input = input2,
                Current = current2000,
                PanelType = mainPanelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = remoteSectionRelation
            };



            // Sizes for the sectional cabinets, seven pairs in all: two each for section19,
            // section21 and section22, and one for section20.
            List<CabinetDimension> cabinetDimensions2 = new List<CabinetDimension>()
            {
                new CabinetDimension
                {
                    // section19 and section21 get the same pair of sizes, 650x1000 and 800x600.
                    Panel = section19,
                    Dimension = dimension650x1000,
                },
                new CabinetDimension
                {
                    Panel = section19,
                    Dimension = dimension800x600,
                },
                new CabinetDimension
                {
                    Panel = section20,
                    Dimension = dimension650x600,
                },
                new CabinetDimension
                {
                    Panel = section21,
                    Dimension = dimension650x1000,
                },
                new CabinetDimension
                {
                    Panel = section21,
                    Dimension = dimension800x600,
                },
                new CabinetDimension
                {
                    Panel = section22,
                    Dimension = dimension800x1000,
                },
                new CabinetDimension
                {
                    Panel = section22,
                    Dimension = dimension650x600,
                }
            };

            // The inputs are added explicitly, though they would also be reached through the
            // cabinets that reference them. In EF6, adding an entity marks the new entities
            // reachable from it as Added, and adding one that is already Added changes nothing.
            context.Inputs.Add(input1);
            context.Inputs.Add(input2);


            // Only the six new dimensions are added here. The looked-up ones are already tracked
            // as existing rows and are not inserted again.
            context.Dimensions.AddRange(new[] { dimension650x600, dimension650x1000, dimension1050x600, dimension800x1000, dimension1200x600, dimension800x600 });
            // The three inlet cabinets. Their shared inputs are already Added above, and their
            // frame and panel type are tracked rows.
            context.InletCabinets.AddRange(new[] { section1, section2, section3 });
            // The join lists are added as separate ranges. Their Panel and Dimension references
            // point at objects added on the neighbouring lines or at tracked lookups, so each pair
            // becomes one row linking those rows.
            context.PanelDimensions.AddRange(cabinetDimensions);
            // The fifteen line cabinets, section4 to section18, including section16, which has
            // sizes but no outputs.
            context.LineCabinets.AddRange(new[] { section4, section5, section6, section7, section8, section9, section10, section11, section12, section13, section14, section15, section16, section17, section18 });
            // All 62 cabinet-output links. Their outputs were added earlier through the several
            // AddRange calls on Outputs.
            context.CabinetOutputs.AddRange(cabinetOutputs);
            // The 32 size pairs for the line cabinets.
            context.PanelDimensions.AddRange(cabinetDimensions1);
            // The four sectional cabinets, section19 to section22.
            context.SectionalCabinets.AddRange(new[] { section19, section20, section21, section22 });
            // The seven size pairs for the sectional cabinets, added after the cabinets they name.
            context.PanelDimensions.AddRange(cabinetDimensions2);

            // One SaveChanges writes everything added above. EF6 runs it in a single transaction
            // and orders the inserts so that dimensions, inputs, outputs and cabinets exist before
            // the join rows that point at them, which is why the order of the Add calls does not
            // matter to the database. If any insert fails, an exception is thrown and none of the
            // rows from this save are kept.
            context.SaveChanges();


        }
    }
}
