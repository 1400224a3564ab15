/*
 * Seeds one frame's catalogue of thirty 1250 A cabinets: eleven inlet, fifteen line and four
 * sectional cabinets, with their feeders and enclosure sizes. It first loads reference rows from
 * the database by name or value: frame, sizes, input numbers, connection types, current, panel
 * type and section relations. Then it builds two shared Input objects, one Output per feeder and
 * the cabinets themselves. Feeders and sizes reach a cabinet only through CabinetOutput and
 * CabinetDimension link rows, which are queued after the cabinets they name. One SaveChanges at
 * the end writes the whole graph, with the loaded reference rows reused rather than inserted
 * again.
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
        /// This method seeds the frame family's inlet cabinets (1 to 11), line cabinets (12 to 26)
        /// and sectional cabinets (27 to 30) together with their feeders and sizes. The labels
        /// carry the cabinet number, so the number in each label should stay aligned with its
        /// variable name.
        /// </summary>
        private static void CreatePanels125(NkuContext context)
        {
            // Every cabinet below hangs off this frame. If the name does not match, Frame is null
            // on all of them, so the name must equal the one the frame seed uses.
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");

            // Each dimension is matched on width and depth only. If two rows share a pair,
            // FirstOrDefault picks one of them, and if none matches the link below gets a null
            // Dimension.
            var pd_650x800 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 800);
            // 650x400 is the only size offered for inlet9 and section28. It is also one of the
            // sizes of inlet11 and line25, so these four cabinets all lose that option if this
            // lookup finds nothing.
            var pd_650x400 = context.Dimensions.FirstOrDefault(x => x.Width == 650 && x.Depth == 400);
            // 950x400 is used only by inlet cabinets, namely inlets 1 to 8 and inlet10. No line or
            // sectional cabinet links to it.
            var pd_950x400 = context.Dimensions.FirstOrDefault(x => x.Width == 950 && x.Depth == 400);
            // 1050x400 goes with the same inlets as 950x400, and also with line25. line25 is the
            // only line cabinet that shares it.
            var pd_1050x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);
            // 800x800 is half of the size pair shared by line12 to line24 and line26. No inlet or
            // sectional cabinet uses it.
            var pd_800x800 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 800);
            // 1200x400 appears only on line cabinets. Every cabinet that has it also has 800x800.
            var pd_1200x400 = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
            // 800x400 is used by line26 and by section27, section29 and section30, and by no inlet
            // cabinet.
            var pd_800x400 = context.Dimensions.FirstOrDefault(x => x.Width == 800 && x.Depth == 400);

            // Like the other lookups here, this query runs against the database, not the context's
            // pending changes, so an InputsNumber added but not saved is not found. The row that
            // is found becomes tracked as unchanged. Linking it to the new Input objects therefore
            // reuses the existing row instead of inserting a copy.
            var inputsNumber_1 = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            var inputsNumber_2 = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");
            // Busbar is the connection type of input2 only. So the cabinets that take input2
            // (inlets 2, 4, 6, 8 and 11, and section30) are the ones linked to Busbar. Every other
            // cabinet that has an input is linked to Wire.
            var busbar = context.InputConnectionTypes.FirstOrDefault(x => x.Name == "Busbar");
            // First throws if no connection type named "Wire" exists, which stops seeding. The
            // other lookups use FirstOrDefault and return null instead, leaving that reference
            // empty on the cabinets that use it, so the reference data must be seeded before this
            // method runs.
            var wire = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // Every cabinet in this family is rated at 1250 A. Inlets carry the rating through
            // their Input, while line and sectional cabinets also set Current directly.
            var current_1250 = context.Currents.FirstOrDefault(x => x.Value == 1250);
            // All thirty cabinets share this one panel type. A null result would leave PanelType
            // empty on every cabinet at once, not on just a few.
            var panelType = context.PanelTypes.FirstOrDefault(x => x.Name == "MainPanel");
            // Only two Input objects exist, and every cabinet on the wire side shares input1.
            // Entity Framework stores each one as a single row, so editing input1 here changes the
            // input of every cabinet and section that refers to it.
            var input1 = new Input { InputConnectionType = wire, InputsNumber = inputsNumber_1, Current = current_1250 };
            // input2 differs from input1 only in its connection type. Both use the "One" inputs
            // number and the 1250 A current, so the two inputs carry the same rating into their
            // cabinets.
            var input2 = new Input { InputConnectionType = busbar, InputsNumber = inputsNumber_1, Current = current_1250 };
            // CurrentValue is a plain number, not a lookup into Currents, so feeder ratings such
            // as 1000, 800, 630 and 250 need no matching Current row.
            var output1 = new Output { CurrentValue = 1000 };

            // Outputs are queued before their cabinet exists. The link lives only in CabinetOutput
            // rows, so an output does not need a cabinet when it is created.
            context.Outputs.AddRange(new Output[] { output1 });
            // inlet1 pairs with inlet2. Both get one 1000 A feeder and the same three sizes, and
            // they differ only in the input they take and in their label.
            var inlet1 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-1-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // Each cabinet gets its own Output objects even when the rating repeats. Two cabinets
            // linked to one shared Output would point at a single row.
            var output2 = new Output { CurrentValue = 1000 };

            // Queuing output2 marks it as Added now. Even without this call, the CabinetOutput row
            // for inlet2 would bring it into the context when cabOutputs_125 is added.
            context.Outputs.AddRange(new Output[] { output2 });
            var inlet2 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-2-12-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // inlet3 and inlet4 each get one 800 A feeder. CurrentValue is only stored, and no
            // code in this method compares feeder ratings with the 1250 A input rating.
            var output3 = new Output { CurrentValue = 800 };
            context.Outputs.AddRange(new Output[] { output3 });
            // inlet3 takes the wire input like inlet1. The odd-numbered inlets 1, 3, 5 and 7, and
            // also inlet9 and inlet10, all share input1.
            var inlet3 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-3-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            var output4 = new Output { CurrentValue = 800 };

            context.Outputs.AddRange(new Output[] { output4 });
            // inlet4 takes input2, as do inlets 2, 6 and 8. Every even-numbered inlet up to 8 is
            // on the busbar input.
            var inlet4 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-4-12-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // output5 and output6 give inlet5 two 630 A feeders, 1260 A in total. output7 and
            // output8 give inlet6 an identical but separate pair.
            var output5 = new Output { CurrentValue = 630 };
            var output6 = new Output { CurrentValue = 630 };

            // Both outputs are queued in one call. Which cabinet owns each one is decided only by
            // the two inlet5 rows in cabOutputs_125, not by this array.
            context.Outputs.AddRange(new Output[] { output5, output6 });
            var inlet5 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-5-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            var output7 = new Output { CurrentValue = 630 };
            var output8 = new Output { CurrentValue = 630 };

            context.Outputs.AddRange(new Output[] { output7, output8 });
            // inlet6 mirrors inlet5 on input2: two 630 A feeders and the 650x800, 950x400 and
            // 1050x400 sizes.
            var inlet6 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-6-12-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // The three 250 A feeders below all belong to inlet7, through three separate
            // CabinetOutput rows.
            var output9 = new Output { CurrentValue = 250 };
            var output10 = new Output { CurrentValue = 250 };
            var output11 = new Output { CurrentValue = 250 };
            // The order of the three outputs in this array has no effect on ownership. Each one is
            // tied to inlet7 by its own link row further down.
            context.Outputs.AddRange(new Output[] { output9, output10, output11 });
            // inlet7 has the most feeders of any inlet, three of 250 A, which sum to 3 × 250 = 750
            // A.
            var inlet7 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-7-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // inlet8 repeats inlet7's three 250 A feeders with separate objects, output12 to
            // output14, and takes the busbar input instead of the wire one.
            var output12 = new Output { CurrentValue = 250 };
            var output13 = new Output { CurrentValue = 250 };
            var output14 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output12, output13, output14 });
            var inlet8 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-8-12-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // inlet9 has no feeders and a single size, 650x400. It appears once in
            // panelDimensions_125 and not at all in cabOutputs_125, so its only link to anything
            // besides the reference rows is that one size.
            var inlet9 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-9-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // inlet10 has no feeders but is offered in the same three sizes as inlets 1 to 8, on
            // the wire input.
            var inlet10 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВК-10-12-У3",
                Input = input1,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };
            // inlet11 has no feeders and two sizes, 650x800 and 650x400. It is the only inlet
            // offered in 650x400 alongside another size.
            var inlet11 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ВШ-11-12-У3",
                Input = input2,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
            };


            // Each row ties one feeder to one cabinet. A cabinet with several feeders gets one row
            // per feeder. For example, inlet7 has three 250 A rows.
            List<CabinetOutput> cabOutputs_125 = new List<CabinetOutput>
            {
                new CabinetOutput
                {
                   // These 14 rows cover only inlets 1 to 8, and each of output1 to output14
                   // appears in exactly one row, so no feeder is shared between cabinets. The same
                   // Panel property takes both inlet and line cabinets, so one link table serves
                   // both kinds.
                   Panel=inlet1,
                   Output=output1
                },
                new CabinetOutput
                {
                   Panel=inlet2,
                   Output=output2
                },
                new CabinetOutput
                {
                   Panel=inlet3,
                   Output=output3
                },
                new CabinetOutput
                {
                   Panel=inlet4,
                   Output=output4
                },
                new CabinetOutput
                {
                   Panel=inlet5,
                   Output=output5
                },
                new CabinetOutput
                {
                   Panel=inlet5,
                   Output=output6
                },
                new CabinetOutput
                {
                   Panel=inlet6,
                   Output=output7
                },
                new CabinetOutput
                {
                   Panel=inlet6,
                   Output=output8
                },
                new CabinetOutput
                {
                   Panel=inlet7,
                   Output=output9
                },
                new CabinetOutput
                {
                   Panel=inlet7,
                   Output=output10
                },
                new CabinetOutput
                {
                   Panel=inlet7,
                   Output=output11
                },
                new CabinetOutput
                {
                   Panel=inlet8,
                   Output=output12
                },
                new CabinetOutput
                {
                   Panel=inlet8,
                   Output=output13
                },
                new CabinetOutput
                {
                   Panel=inlet8,
                   Output=output14
                }
            };

            // Each row offers one enclosure size for a cabinet. A cabinet with three rows can be
            // picked in any of those three sizes.
            List<CabinetDimension> panelDimensions_125 = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // The list has 30 rows: three each for inlets 1 to 8 and inlet10 (27 rows),
                    // one for inlet9 and two for inlet11. A cabinet missing from this list would
                    // be stored with no size to choose from.
                    Panel=inlet1,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet1,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet1,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet2,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet2,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet2,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet3,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet3,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet3,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet4,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet4,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet4,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet5,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet5,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet5,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet6,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet6,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet6,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet7,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet7,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet7,
                    Dimension=pd_1050x400
                },
                   new CabinetDimension
                {
                    Panel=inlet8,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet8,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet8,
                    Dimension=pd_1050x400
                },
                 new CabinetDimension
                {
                    Panel=inlet9,
                    Dimension=pd_650x400
                },
                new CabinetDimension
                {
                    Panel=inlet10,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet10,
                    Dimension=pd_950x400
                },
                  new CabinetDimension
                {
                    Panel=inlet10,
                    Dimension=pd_1050x400
                },
                    new CabinetDimension
                {
                    Panel=inlet11,
                    Dimension=pd_650x800
                },
                 new CabinetDimension
                {
                    Panel=inlet11,
                    Dimension=pd_650x400
                }
            };





            // The section relations are looked up by name. section27 takes "Neighbor" and sections
            // 28 to 30 take "Remote", so the kind of link depends on these names matching the
            // seeded relation rows.
            var secRelNeighbor = context.SectionsRelations.FirstOrDefault(x => x.Name == "Neighbor");
            // secRelRemote is shared by three sections. If the "Remote" row is missing,
            // SectionsRelation is left null on section28, section29 and section30 together.
            var secRelRemote = context.SectionsRelations.FirstOrDefault(x => x.Name == "Remote");

            // These six 250 A feeders all belong to line12.
            var output15 = new Output { CurrentValue = 250 };
            var output16 = new Output { CurrentValue = 250 };
            var output17 = new Output { CurrentValue = 250 };
            var output18 = new Output { CurrentValue = 250 };
            var output19 = new Output { CurrentValue = 250 };
            var output20 = new Output { CurrentValue = 250 };

            // The six feeders are queued before line12 exists. line12 reaches them only through
            // the six rows at the top of cabOutputs_twelve.
            context.Outputs.AddRange(new Output[] { output15, output16, output17, output18, output19, output20 });

            // Line cabinets set no Input, so their 1250 A rating is held only in Current. line12's
            // six 250 A feeders sum to 6 × 250 = 1500 A. The values are stored as given.
            var line12 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-12-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            
            // line13 mixes one 630 A feeder with five 250 A ones, six in all: 630 + 5 × 250 = 1880
            // A.
            var output21 = new Output { CurrentValue = 630 };
            var output22 = new Output { CurrentValue = 250 };
            var output23 = new Output { CurrentValue = 250 };
            var output24 = new Output { CurrentValue = 250 };
            var output25 = new Output { CurrentValue = 250 };
            var output26 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output21, output22, output23, output24, output25, output26 });

            // From line13 to line17, the count of 630 A feeders rises by one per cabinet, from one
            // to five, while the 250 A count falls from five to none.
            var line13 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-13-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            
            // line14 has two 630 A and four 250 A feeders, six rows in all: 2 × 630 + 4 × 250 =
            // 2260 A.
            var output28 = new Output { CurrentValue = 630 };
            var output29 = new Output { CurrentValue = 630 };
            var output30 = new Output { CurrentValue = 250 };
            var output31 = new Output { CurrentValue = 250 };
            var output32 = new Output { CurrentValue = 250 };
            var output33 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output28, output29, output30, output31, output32, output33});

            var line14 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-14-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };


            var output34 = new Output { CurrentValue = 630 };
            var output35 = new Output { CurrentValue = 630 };
            var output36 = new Output { CurrentValue = 630 };
            var output37 = new Output { CurrentValue = 250 };
            var output38 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output34, output35, output36, output37, output38 });
            var line15 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-15-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };

            // line16 has four 630 A feeders and one 250 A feeder: 4 × 630 + 250 = 2770 A over five
            // rows.
            var output39 = new Output { CurrentValue = 630 };
            var output40 = new Output { CurrentValue = 630 };
            var output41 = new Output { CurrentValue = 630 };
            var output42 = new Output { CurrentValue = 630 };
            var output43 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output39, output40, output41, output42, output43 });
            var line16 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-16-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail=24
                
            };

            // line17 carries only 630 A feeders, five of them, so 5 × 630 = 3150 A in total, the
            // highest sum among the line cabinets.
            var output44 = new Output { CurrentValue = 630 };
            var output45 = new Output { CurrentValue = 630 };
            var output46 = new Output { CurrentValue = 630 };
            var output47 = new Output { CurrentValue = 630 };
            var output48 = new Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Output[] { output44, output45, output46, output47, output48 });

            var line17 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-17-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };

            // line18 goes back to small feeders, five of 250 A, so 5 × 250 = 1250 A, which equals
            // its Current.
            var output49 = new Output { CurrentValue = 250 };
            var output50 = new Output { CurrentValue = 250 };
            var output51 = new Output { CurrentValue = 250 };
            var output52 = new Output { CurrentValue = 250 };
            var output53 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output49, output50, output51, output52, output53 });
            // ActiRailNumber is set only on line18 to line24, with values 2, 3 or 6. The other
            // cabinets leave it at the property's default.
            var line18 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-18-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber=2
            };

            // line19's feeders are output54 at 630 A and output55 to output58 at 250 A, joined to
            // it by the five line19 rows in cabOutputs_twelve: 630 + 4 × 250 = 1630 A.
            var output54 = new Output { CurrentValue = 630 };
            var output55 = new Output { CurrentValue = 250 };
            var output56 = new Output { CurrentValue = 250 };
            var output57 = new Output { CurrentValue = 250 };
            var output58 = new Output { CurrentValue = 250 };
            context.Outputs.AddRange(new Output[] { output44, output55, output56, output57, output58});
            var line19 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-19-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // line20 has two 630 A and three 250 A feeders: 2 × 630 + 3 × 250 = 2010 A.
            var output59 = new Output { CurrentValue = 630 };
            var output60 = new Output { CurrentValue = 630 };
            var output61 = new Output { CurrentValue = 250 };
            var output62 = new Output { CurrentValue = 250 };
            var output63 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output59, output60, output61, output62, output63});
            var line20 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-20-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // line21 has three 630 A feeders and one 250 A feeder, four rows, 3 × 630 + 250 = 2140
            // A.
            var output64 = new Output { CurrentValue = 630 };
            var output65 = new Output { CurrentValue = 630 };
            var output66 = new Output { CurrentValue = 630 };
            var output67 = new Output { CurrentValue = 250 };

            context.Outputs.AddRange(new Output[] { output64, output65, output66, output67 });
            var line21 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-21-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // line22 has four 630 A feeders, 4 × 630 = 2520 A. It is the last cabinet set with
            // ActiRailNumber 2.
            var output68 = new Output { CurrentValue = 630 };
            var output69 = new Output { CurrentValue = 630 };
            var output70 = new Output { CurrentValue = 630 };
            var output71 = new Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Output[] { output68, output69, output70, output71 });
            var line22 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-22-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            // line23 has three 630 A feeders, 1890 A. It is the only cabinet with ActiRailNumber
            // 3.
            var output72 = new Output { CurrentValue = 630 };
            var output73 = new Output { CurrentValue = 630 };
            var output74 = new Output { CurrentValue = 630 };
            context.Outputs.AddRange(new Output[] { output72, output73, output74 });
            var line23 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-23-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };
            // line24 has no outputs and no rows in cabOutputs_twelve, so it is stored with only
            // its two sizes. Its ActiRailNumber of 6 is the highest in this method.
            var line24 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-24-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6
            };
            // line25 has a single 1000 A feeder, while line26 below has two.
            var output75 = new Output { CurrentValue = 1000 };

            context.Outputs.AddRange(new Output[] { output75 });
            // line25 is the one line cabinet offered in 650x800, 1050x400 and 650x400 instead of
            // the 800x800 and 1200x400 pair the others share.
            var line25 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-25-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            // output76 and output77 have the same rating but are two objects. line26 therefore
            // gets two CabinetOutput rows and two Output rows, not one of each.
            var output76 = new Output { CurrentValue = 1000 };
            var output77 = new Output { CurrentValue = 1000 };
            context.Outputs.AddRange(new Output[] { output76, output77 });
            var line26 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ЛП-26-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24
            };
            
            // The line cabinets carry from three to six feeders each. For example, line15 has
            // three 630 A and two 250 A feeders, and line26 has two 1000 A feeders.
            List<CabinetOutput> cabOutputs_twelve = new List<CabinetOutput>
            {
                new CabinetOutput
                {
                   // The list has 62 rows: six each for line12 to line14, five each for line15 to
                   // line20, four each for line21 and line22, three for line23, one for line25 and
                   // two for line26.
                   Panel=line12,
                   Output=output15
                },
                new CabinetOutput
                {
                   Panel=line12,
                   Output=output16
                },
                new CabinetOutput
                {
                   Panel=line12,
                   Output=output17
                },
                new CabinetOutput
                {
                   Panel=line12,
                   Output=output18
                },
                new CabinetOutput
                {
                   Panel=line12,
                   Output=output19
                },
                new CabinetOutput
                {
                   Panel=line12,
                   Output=output20
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output21
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output22
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output23
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output24
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output25
                },
                new CabinetOutput
                {
                   Panel=line13,
                   Output=output26
                },
                 new CabinetOutput
                {
                   Panel=line14,
                   Output=output28
                },
                new CabinetOutput
                {
                   Panel=line14,
                   Output=output29
                },
                 new CabinetOutput
                {
                   Panel=line14,
                   Output=output30
                },
                new CabinetOutput
                {
                   Panel=line14,
                   Output=output31
                },
                new CabinetOutput
                {
                   Panel=line14,
                   Output=output32
                },
                new CabinetOutput
                {
                   Panel=line14,
                   Output=output33
                },
                new CabinetOutput
                {
                   Panel=line15,
                   Output=output34
                },
                 new CabinetOutput
                {
                   Panel=line15,
                   Output=output35
                },
                new CabinetOutput
                {
                   Panel=line15,
                   Output=output36
                },
                 new CabinetOutput
                {
                   Panel=line15,
                   Output=output37
                },
                new CabinetOutput
                {
                   Panel=line15,
                   Output=output38
                },
                new CabinetOutput
                {
                   Panel=line16,
                   Output=output39
                },
                 new CabinetOutput
                {
                   Panel=line16,
                   Output=output40
                },
                new CabinetOutput
                {
                   Panel=line16,
                   Output=output41
                },
                 new CabinetOutput
                {
                   Panel=line16,
                   Output=output42
                },
                new CabinetOutput
                {
                   Panel=line16,
                   Output=output43
                },
                new CabinetOutput
                {
                   Panel=line17,
                   Output=output44
                },
                 new CabinetOutput
                {
                   Panel=line17,
                   Output=output45
                },
                new CabinetOutput
                {
                   Panel=line17,
                   Output=output46
                },
                 new CabinetOutput
                {
                   Panel=line17,
                   Output=output47
                },
                new CabinetOutput
                {
                   Panel=line17,
                   Output=output48
                },
                new CabinetOutput
                {
                   Panel=line18,
                   Output=output49
                },
                 new CabinetOutput
                {
                   Panel=line18,
                   Output=output50
                },
                new CabinetOutput
                {
                   Panel=line18,
                   Output=output51
                },
                 new CabinetOutput
                {
                   Panel=line18,
                   Output=output52
                },
                new CabinetOutput
                {
                   Panel=line18,
                   Output=output53
                },
                 new CabinetOutput
                {
                   Panel=line19,
                   Output=output54
                },
                new CabinetOutput
                {
                   Panel=line19,
                   Output=output55
                },
                 new CabinetOutput
                {
                   Panel=line19,
                   Output=output56
                },
                new CabinetOutput
                {
                   Panel=line19,
                   Output=output57
                },
                new CabinetOutput
                {
                   Panel=line19,
                   Output=output58
                },
                 new CabinetOutput
                {
                   Panel=line20,
                   Output=output59
                },
                new CabinetOutput
                {
                   Panel=line20,
                   Output=output60
                },
                new CabinetOutput
                {
                   Panel=line20,
                   Output=output61
                },
                new CabinetOutput
                {
                   Panel=line20,
                   Output=output62
                }
                ,
                new CabinetOutput
                {
                   Panel=line20,
                   Output=output63
                },
                new CabinetOutput
                {
                   Panel=line21,
                   Output=output64
                },
                new CabinetOutput
                {
                   Panel=line21,
                   Output=output65
                },
                new CabinetOutput
                {
                   Panel=line21,
                   Output=output66
                },
                 new CabinetOutput
                {
                   Panel=line21,
                   Output=output67
                },
                 new CabinetOutput
                {
                   Panel=line22,
                   Output=output68
                },
                new CabinetOutput
                {
                   Panel=line22,
                   Output=output69
                },
                new CabinetOutput
                {
                   Panel=line22,
                   Output=output70
                },
                 new CabinetOutput
                {
                   Panel=line22,
                   Output=output71
                },
                  new CabinetOutput
                {
                   Panel=line23,
                   Output=output72
                },
                   new CabinetOutput
                {
                   Panel=line23,
                   Output=output73
                },
                    new CabinetOutput
                {
                   Panel=line23,
                   Output=output74
                },
                     new CabinetOutput
                {
                   Panel=line25,
                   Output=output75
                },
                 new CabinetOutput
                {
                   Panel=line26,
                   Output=output76
                },
                 new CabinetOutput
                {
                   Panel=line26,
                   Output=output77
                }
            };
            // Most line cabinets share the 800x800 and 1200x400 sizes. line25 instead uses
            // 650x800, 1050x400 and 650x400, and line26 adds 800x400 to the common pair.
            List<CabinetDimension> panelDimensions_twelve_start = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // The list has 32 rows: two for each of line12 to line24 (26 rows), then three
                    // for line25 and three for line26.
                    Panel=line12,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line12,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line13,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line13,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line14,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line14,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line15,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line15,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line16,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line16,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line17,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line17,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line18,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line18,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line19,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line19,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line20,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line20,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line21,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line21,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line22,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line22,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line23,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line23,
                    Dimension=pd_1200x400
                },
                  new CabinetDimension
                {
                    Panel=line24,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line24,
                    Dimension=pd_1200x400
                },
                 new CabinetDimension
                {
                    Panel=line25,
                    Dimension=pd_650x800
                },
                  new CabinetDimension
                {
                    Panel=line25,
                    Dimension=pd_1050x400
                },
                  new CabinetDimension
                {
                    Panel= line25,
                    Dimension=pd_650x400
                },
                  new CabinetDimension
                {
                    Panel=line26,
                    Dimension=pd_800x800
                },
                 new CabinetDimension
                {
                    Panel=line26,
                    Dimension=pd_1200x400
                },
                  new CabinetDimension
                {
                    Panel=line26,
                    Dimension=pd_800x400
                }
            };

            // section27 has no Input, so only sections 28 to 30 carry a connection type. section30
            // uses the busbar input and the others use the wire input.
            var section27 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-С-27-12-У3",
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = secRelNeighbor
            };
            // section28 and section29 share input1, the 1250 A Current and the Remote relation.
            // They differ only in their labels and their sizes.
            var section28 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-28-12-У3",
                Input = input1,
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = secRelRemote
            };
            var section29 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СК-29-12-У3",
                Input = input1,
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = secRelRemote
            };
            // section30 is the only sectional cabinet on input2. Like section29, it can be built
            // in 650x800 or 800x400.
            var section30 = new SectionalCabinet
            {
                Frame = frame,
                Label = "ШЭ-СШ-30-12-У3",
                Input =input2,
                Current = current_1250,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                SectionsRelation = secRelRemote
            };
            // section28 is offered only in 650x400. The other sections come in 650x800 or 800x400.
            List<CabinetDimension> panelDimensions_twelve_end = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // The list has seven rows: two each for section27, section29 and section30,
                    // and one for section28. No CabinetOutput rows are made for any section.
                    Panel=section27,
                    Dimension=pd_650x800
                },
                new CabinetDimension
                {
                    Panel=section27,
                    Dimension=pd_800x400
                },
                new CabinetDimension
                {
                    Panel=section28,
                    Dimension=pd_650x400
                },
                new CabinetDimension
                {
                    Panel=section29,
                    Dimension=pd_650x800
                },
                new CabinetDimension
                {
                    Panel=section29,
                    Dimension=pd_800x400
                },
                new CabinetDimension
                {
                    Panel=section30,
                    Dimension=pd_650x800
                },
                new CabinetDimension
                {
                    Panel=section30,
                    Dimension=pd_800x400   }
            };

            // The inputs are added explicitly as well as being reachable from the cabinets. Adding
            // an entity that is already tracked as Added leaves it as one row.
            context.Inputs.Add(input1);
            // Both inputs refer to current_1250 and to connection types loaded above, which the
            // context already tracks as unchanged. Adding the inputs therefore inserts only the
            // two Input rows and no copies of those reference rows.
            context.Inputs.Add(input2);
            // All eleven inlet cabinets are added here, including those with no feeders.
            context.InletCabinets.AddRange(new InletCabinet[] { inlet1, inlet2,inlet3, inlet4, inlet5, inlet6, inlet7, inlet8,inlet9,inlet10,inlet11 });
            // Adding the link rows also adds any cabinet or output they reach that is not yet
            // tracked.
            context.CabinetOutputs.AddRange(cabOutputs_125);
            // These 30 links are queued before the line cabinets' sizes. At SaveChanges, Entity
            // Framework orders the inserts by their foreign keys rather than by these calls, so
            // each cabinet is written before its link rows.
            context.PanelDimensions.AddRange(panelDimensions_125);

            // The line cabinets are added in label order 12 to 26. The order in this array does
            // not decide which feeders or sizes each cabinet gets, because those come only from
            // the link lists.
            context.LineCabinets.AddRange(new LineCabinet[] { line12,line13,line14,line15,line16,line17,line18,line19,line20,line21,line22,line23,line24,line25,line26 });
            // These 62 feeder links for the line cabinets, plus the 14 inlet links, make 76
            // CabinetOutput rows, one for each Output object created above.
            context.CabinetOutputs.AddRange(cabOutputs_twelve);
            // These 32 size links for the line cabinets bring the rows added to PanelDimensions to
            // 30 + 32 = 62 before the sectional ones.
            context.PanelDimensions.AddRange(panelDimensions_twelve_start);

            // Sectional cabinets have no feeder list, only the dimension rows added next.
            context.SectionalCabinets.AddRange(new SectionalCabinet[] { section27, section28, section29, section30 });
            // The last seven size links make 69 CabinetDimension rows in all, spread over 29
            // cabinets. line24 is covered too, while inlets 1 to 8 take three rows each.
            context.PanelDimensions.AddRange(panelDimensions_twelve_end);
            // A single SaveChanges writes every row queued in this method, so a failure on any row
            // leaves none of this catalogue stored. The database is dropped and rebuilt on every
            // start, so this seed runs again each time.
            context.SaveChanges();
        }

}
}
