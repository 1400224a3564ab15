/*
 * Seeds one family of plastic enclosures and runs the whole database seed. CreateSho63 reads
 * shared lookup rows by name or value. It then builds fourteen frames, an IP40 link for each, a
 * wall and a flush size per frame, an inlet cabinet for every frame and a line cabinet for each
 * frame whose name starts at 2 or above. Cabinets are joined to sizes through CabinetDimension
 * rows. All objects refer to each other through navigation properties, so no key is set by hand
 * and one SaveChanges writes the graph. Seed calls the creators in a fixed order on one context,
 * with CreateSho63 last.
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
        /// Reads the lookups first, then builds and adds frames, ratings, sizes, one input,
        /// cabinets and links, and saves once at the end. Nothing here checks for rows that already
        /// exist, so a second call on the same database adds a second full set of frames, sizes and
        /// cabinets with the same names and labels. The lookups are LINQ queries against the
        /// database, not against objects only added to the context, so the lookup rows must already
        /// be saved when this runs.
        /// </summary>
        private static void CreateSho63(NkuContext context)
        {
            // FirstOrDefault gives null when no material is named "Plastic", and the frames are
            // then stored with no material, since the material link is optional.
            var plasticMaterial = context.Materials.FirstOrDefault(x => "Plastic" == x.Name);

            //--Frames--

            var frame1x13 = new Frame() { Name = "Pragma 1x13", Description = "Zallanex Electric Pragma 1x13", Material = plasticMaterial };
            // Frames differ only in the size in their name and description. All fourteen take the
            // same plasticMaterial, whether that is a row or null.
            var frame2x13 = new Frame() { Name = "Pragma 2x13", Description = "Zallanex Electric Pragma 2x13", Material = plasticMaterial };
            var frame3x13 = new Frame() { Name = "Pragma 3x13", Description = "Zallanex Electric Pragma 3x13", Material = plasticMaterial };
            var frame4x13 = new Frame() { Name = "Pragma 4x13", Description = "Zallanex Electric Pragma 4x13", Material = plasticMaterial };
            // The 18-module frames match the 13-module ones one to one, with first numbers 1 to 4.
            var frame1x18 = new Frame() { Name = "Pragma 1x18", Description = "Zallanex Electric Pragma 1x18", Material = plasticMaterial };
            var frame2x18 = new Frame() { Name = "Pragma 2x18", Description = "Zallanex Electric Pragma 2x18", Material = plasticMaterial };
            var frame3x18 = new Frame() { Name = "Pragma 3x18", Description = "Zallanex Electric Pragma 3x18", Material = plasticMaterial };
            var frame4x18 = new Frame() { Name = "Pragma 4x18", Description = "Zallanex Electric Pragma 4x18", Material = plasticMaterial };
            // Only the 24-module width goes past four, to 5x24 and 6x24. Those two frames are the
            // only ones later given ActiRailNumber 4 and 5.
            var frame1x24 = new Frame() { Name = "Pragma 1x24", Description = "Zallanex Electric Pragma 1x24", Material = plasticMaterial };
            var frame2x24 = new Frame() { Name = "Pragma 2x24", Description = "Zallanex Electric Pragma 2x24", Material = plasticMaterial };
            var frame3x24 = new Frame() { Name = "Pragma 3x24", Description = "Zallanex Electric Pragma 3x24", Material = plasticMaterial };
            var frame4x24 = new Frame() { Name = "Pragma 4x24", Description = "Zallanex Electric Pragma 4x24", Material = plasticMaterial };
            var frame5x24 = new Frame() { Name = "Pragma 5x24", Description = "Zallanex Electric Pragma 5x24", Material = plasticMaterial };
            // 6x24 is the last and largest frame. Its IpFrame, both sizes and both cabinets all
            // point at this one object.
            var frame6x24 = new Frame() { Name = "Pragma 6x24", Description = "Zallanex Electric Pragma 6x24", Material = plasticMaterial };
            // Frames are added before anything that points at them, but one SaveChanges at the end
            // writes the whole graph, so the order of AddRange calls here does not set insert
            // order.
            context.Frames.AddRange(new Frame[]
            {
                frame1x13,
                frame2x13,
                frame3x13,
                frame4x13,
                frame1x18,
                frame2x18,
                frame3x18,
                frame4x18,
                frame1x24,
                frame2x24,
                frame3x24,
                frame4x24,
                frame5x24,
                frame6x24
            });

            //--IpFrames--

            var ip40 = context.Ips.FirstOrDefault(x => x.Name == "IP40");
            // Every frame in this family gets exactly one rating, IP40. A missing "IP40" row makes
            // ip40 null for all fourteen links.
            context.IpFrames.AddRange(new IpFrame[]
            {
                new IpFrame { Ip = ip40, Frame = frame1x13 },
                new IpFrame { Ip = ip40, Frame = frame2x13 },
                new IpFrame { Ip = ip40, Frame = frame3x13 },
                new IpFrame { Ip = ip40, Frame = frame4x13 },
                new IpFrame { Ip = ip40, Frame = frame1x18 },
                new IpFrame { Ip = ip40, Frame = frame2x18 },
                new IpFrame { Ip = ip40, Frame = frame3x18 },
                new IpFrame { Ip = ip40, Frame = frame4x18 },
                new IpFrame { Ip = ip40, Frame = frame1x24 },
                new IpFrame { Ip = ip40, Frame = frame2x24 },
                new IpFrame { Ip = ip40, Frame = frame3x24 },
                new IpFrame { Ip = ip40, Frame = frame4x24 },
                new IpFrame { Ip = ip40, Frame = frame5x24 },
                new IpFrame { Ip = ip40, Frame = frame6x24 }
            });

            //--Dimensions--

            var wallMounted = context.MountingType.FirstOrDefault(x => x.Name == "WallMounted");
            // Both lookups can return null; the dimension link to a mounting type is optional, so
            // a missing name gives sizes with no mounting type rather than an error.
            var flushMounted = context.MountingType.FirstOrDefault(x => x.Name == "FlushMounted");

            // Sizes are in the same units for all rows. Flush boxes are 60 taller and 60 wider
            // than the wall box of the same frame and a little shallower, for example 300x336x143
            // wall against 360x396x127 flush.
            var frame1x13WallMounted = new Dimension
            {
                Height = 300,
                Width = 336,
                Depth = 143,
                MountingType = wallMounted
            };
            // Worked example for this pair: 300+60 = 360 high, 336+60 = 396 wide, and depth 143-16
            // = 127. The same +60, +60, -16 holds for every 13-module frame.
            var frame1x13FlushMounted = new Dimension
            {
                Height = 360,
                Width = 396,
                Depth = 127,
                MountingType = flushMounted
            };

            // Height grows by 150 per extra row: 300, 450, 600, 750 for one to four rows, across
            // all three widths.
            var frame2x13WallMounted = new Dimension
            {
                Height = 450,
                Width = 336,
                Depth = 143,
                MountingType = wallMounted
            };
            // 450+60 = 510 high. Width and depth are copied unchanged from the one-row flush size.
            var frame2x13FlushMounted = new Dimension
            {
                Height = 510,
                Width = 396,
                Depth = 127,
                MountingType = flushMounted
            };

            var frame3x13WallMounted = new Dimension
            {
                Height = 600,
                Width = 336,
                Depth = 143,
                MountingType = wallMounted
            };
            // 660 is 600+60. Each flush height in this width stays 60 above its wall partner.
            var frame3x13FlushMounted = new Dimension
            {
                Height = 660,
                Width = 396,
                Depth = 127,
                MountingType = flushMounted
            };

            // 750 = 300 + 3*150, following height = 300 + 150*(n-1) for a first number n from 1 to
            // 5.
            var frame4x13WallMounted = new Dimension
            {
                Height = 750,
                Width = 336,
                Depth = 143,
                MountingType = wallMounted
            };
            // 810 = 750+60 closes the 13-module set. A five-row frame exists only at 24 modules.
            var frame4x13FlushMounted = new Dimension
            {
                Height = 810,
                Width = 396,
                Depth = 127,
                MountingType = flushMounted
            };

            // The 18-module width is 426 wall and 486 flush, 90 wider than the 13-module width;
            // depth also changes per width.
            var frame1x18WallMounted = new Dimension
            {
                Height = 300,
                Width = 426,
                Depth = 145,
                MountingType = wallMounted
            };
            // At 18 modules the depth gap is again 16, so 145-16 = 129, and the width is 426+60 =
            // 486.
            var frame1x18FlushMounted = new Dimension
            {
                Height = 360,
                Width = 486,
                Depth = 129,
                MountingType = flushMounted
            };

            // Same 450 wall height as 2x13; only width 426 and depth 145 change.
            var frame2x18WallMounted = new Dimension
            {
                Height = 450,
                Width = 426,
                Depth = 145,
                MountingType = wallMounted
            };
            var frame2x18FlushMounted = new Dimension
            {
                Height = 510,
                Width = 486,
                Depth = 129,
                MountingType = flushMounted
            };

            // 600 high, like the 3x13 and 3x24 wall sizes. Across widths only width and depth
            // differ for the same first number.
            var frame3x18WallMounted = new Dimension
            {
                Height = 600,
                Width = 426,
                Depth = 145,
                MountingType = wallMounted
            };
            var frame3x18FlushMounted = new Dimension
            {
                Height = 660,
                Width = 486,
                Depth = 129,
                MountingType = flushMounted
            };

            var frame4x18WallMounted = new Dimension
            {
                Height = 750,
                Width = 426,
                Depth = 145,
                MountingType = wallMounted
            };
            // Same heights as 4x13 and 4x24, 750 wall and 810 flush.
            var frame4x18FlushMounted = new Dimension
            {
                Height = 810,
                Width = 486,
                Depth = 129,
                MountingType = flushMounted
            };

            // The 24-module width is 550 wall and 610 flush, with depths 173 and 150.
            var frame1x24WallMounted = new Dimension
            {
                Height = 300,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            // At 24 modules the depth gap grows to 23, so 173-23 = 150, while the width still
            // steps by 60, 550+60 = 610.
            var frame1x24FlushMounted = new Dimension
            {
                Height = 360,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            // 2x24 wall is 450 by 550 by 173. Its flush partner below adds 60 to height and width
            // and takes 23 off depth.
            var frame2x24WallMounted = new Dimension
            {
                Height = 450,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            var frame2x24FlushMounted = new Dimension
            {
                Height = 510,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            var frame3x24WallMounted = new Dimension
            {
                Height = 600,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            var frame3x24FlushMounted = new Dimension
            {
                Height = 660,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            var frame4x24WallMounted = new Dimension
            {
                Height = 750,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            // 810 flush for four 24-module rows, the same as the other four-row frames.
            var frame4x24FlushMounted = new Dimension
            {
                Height = 810,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            // Five rows continue the 150 step, 750 to 900 wall and 810 to 960 flush.
            var frame5x24WallMounted = new Dimension
            {
                Height = 900,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            // 900+60 = 960, the last pair where flush is exactly 60 taller than wall.
            var frame5x24FlushMounted = new Dimension
            {
                Height = 960,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            // Six rows break the 150 step: wall height is 1000, not 1050, and the flush height
            // 1110 is 110 above the wall box instead of 60.
            var frame6x24WallMounted = new Dimension
            {
                Height = 1000,
                Width = 550,
                Depth = 173,
                MountingType = wallMounted
            };
            // Width and depth keep the 24-module values, 610 and 150; only the height departs from
            // the pattern.
            var frame6x24FlushMounted = new Dimension
            {
                Height = 1110,
                Width = 610,
                Depth = 150,
                MountingType = flushMounted
            };

            // Adds 28 size rows, one wall and one flush per frame, in frame order. The inlet
            // cabinet and the line cabinet of a frame both reference these same objects, so
            // editing a number here changes the size of both cabinets.
            context.Dimensions.AddRange(new Dimension[]
            {
                frame1x13WallMounted,
                frame1x13FlushMounted,
                frame2x13WallMounted,
                frame2x13FlushMounted,
                frame3x13WallMounted,
                frame3x13FlushMounted,
                frame4x13WallMounted,
                frame4x13FlushMounted,
                frame1x18WallMounted,
                frame1x18FlushMounted,
                frame2x18WallMounted,
                frame2x18FlushMounted,
                frame3x18WallMounted,
                frame3x18FlushMounted,
                frame4x18WallMounted,
                frame4x18FlushMounted,
                frame1x24WallMounted,
                frame1x24FlushMounted,
                frame2x24WallMounted,
                frame2x24FlushMounted,
                frame3x24WallMounted,
                frame3x24FlushMounted,
                frame4x24WallMounted,
                frame4x24FlushMounted,
                frame5x24WallMounted,
                frame5x24FlushMounted,
                frame6x24WallMounted,
                frame6x24FlushMounted
            });

            //--InletCabinets--

            var inputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            // This lookup uses First, unlike the others, so a missing "Wire" row throws here and
            // stops the whole seed.
            var connectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // Current is matched by Value, not by name; every cabinet in this method, inlet and
            // line, shares this 63 row.
            var current = context.Currents.FirstOrDefault(x => x.Value == 63);
            // Like the other FirstOrDefault lookups, a missing "EndDistributionPanel" gives null
            // instead of an exception. The same value goes to all 25 cabinets, 14 inlet and 11
            // line.
            var panelType = context.PanelTypes.FirstOrDefault(x => x.Name == "EndDistributionPanel");

            // One Input is shared by all fourteen inlet cabinets, so it is stored once and every
            // inlet cabinet points at the same row.
            var input = new Input
            {
                InputConnectionType = connectionType,
                InputsNumber = inputsNumber,
                Current = current
            };

            // ActiRailNumber runs 1, 1, 2, 3 for one to four rows and 4, 5 for five and six rows,
            // one less than the row count from three rows up.
            var panel1x13 = new InletCabinet
            {
                Frame = frame1x13,
                Label = "ШЭ-ЩО-1-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 1
            };

            // Labels share one prefix and suffix, and only the sequence number changes: 1 for
            // 1x13, 2 for 2x13, and so on down the list.
            var panel2x13 = new InletCabinet
            {
                Frame = frame2x13,
                Label = "ШЭ-ЩО-2-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 1
            };

            // 3x13 is the first inlet cabinet whose ActiRailNumber is above 1.
            var panel3x13 = new InletCabinet
            {
                Frame = frame3x13,
                Label = "ШЭ-ЩО-3-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 2
            };

            // 3 is the highest ActiRailNumber any four-row frame gets, for inlet and line cabinets
            // alike.
            var panel4x13 = new InletCabinet
            {
                Frame = frame4x13,
                Label = "ШЭ-ЩО-4-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 3
            };

            // The 18-wide inlet cabinets carry 13 modules per rail, unlike their frame width; the
            // 18-wide line cabinets carry 18.
            var panel1x18 = new InletCabinet
            {
                Frame = frame1x18,
                Label = "ШЭ-ЩО-5-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 1
            };

            // Same 13 modules and rail number as panel2x13. The two differ only in frame, so in
            // size rows, and in label.
            var panel2x18 = new InletCabinet
            {
                Frame = frame2x18,
                Label = "ШЭ-ЩО-6-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 1
            };

            // Follows the same rail pattern as the 3x13 cabinet: 2.
            var panel3x18 = new InletCabinet
            {
                Frame = frame3x18,
                Label = "ШЭ-ЩО-7-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 2
            };

            var panel4x18 = new InletCabinet
            {
                Frame = frame4x18,
                Label = "ШЭ-ЩО-8-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 3
            };

            // From the 24-module width on, ModulesAmountPerRail again equals the width in the
            // frame name, 24.
            var panel1x24 = new InletCabinet
            {
                Frame = frame1x24,
                Label = "ШЭ-ЩО-9-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 1
            };

            // Label 10. ActiRailNumber 1, as for every two-row frame.
            var panel2x24 = new InletCabinet
            {
                Frame = frame2x24,
                Label = "ШЭ-ЩО-10-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 1
            };

            var panel3x24 = new InletCabinet
            {
                Frame = frame3x24,
                Label = "ШЭ-ЩО-11-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            var panel4x24 = new InletCabinet
            {
                Frame = frame4x24,
                Label = "ШЭ-ЩО-12-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };

            // 5x24 gets ActiRailNumber 4, five minus one.
            var panel5x24 = new InletCabinet
            {
                Frame = frame5x24,
                Label = "ШЭ-ЩО-13-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 4
            };

            // 6x24 gets 5. Its frame is also the one whose heights break the 150 step.
            var panel6x24 = new InletCabinet
            {
                Frame = frame6x24,
                Label = "ШЭ-ЩО-14-63-УХЛ3.1",
                Input = input,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 5
            };

            // Each cabinet is linked to both sizes of its own frame, two links per cabinet, 28 in
            // all for the inlet set.
            var inletPanelParameters = new List<CabinetDimension>()
            {
                new CabinetDimension{ Panel = panel1x13, Dimension = frame1x13WallMounted },
                new CabinetDimension{ Panel = panel1x13, Dimension = frame1x13FlushMounted },

                new CabinetDimension{ Panel = panel2x13, Dimension = frame2x13WallMounted },
                new CabinetDimension{ Panel = panel2x13, Dimension = frame2x13FlushMounted },

                new CabinetDimension{ Panel = panel3x13, Dimension = frame3x13WallMounted },
                new CabinetDimension{ Panel = panel3x13, Dimension = frame3x13FlushMounted },

                new CabinetDimension{ Panel = panel4x13, Dimension = frame4x13WallMounted },
                new CabinetDimension{ Panel = panel4x13, Dimension = frame4x13FlushMounted },

                new CabinetDimension{ Panel = panel1x18, Dimension = frame1x18WallMounted },
                new CabinetDimension{ Panel = panel1x18, Dimension = frame1x18FlushMounted },

                new CabinetDimension{ Panel = panel2x18, Dimension = frame2x18WallMounted },
                new CabinetDimension{ Panel = panel2x18, Dimension = frame2x18FlushMounted },

                new CabinetDimension{ Panel = panel3x18, Dimension = frame3x18WallMounted },
                new CabinetDimension{ Panel = panel3x18, Dimension = frame3x18FlushMounted },

                new CabinetDimension{ Panel = panel4x18, Dimension = frame4x18WallMounted },
                new CabinetDimension{ Panel = panel4x18, Dimension = frame4x18FlushMounted },

                new CabinetDimension{ Panel = panel1x24, Dimension = frame1x24WallMounted },
                new CabinetDimension{ Panel = panel1x24, Dimension = frame1x24FlushMounted },

                new CabinetDimension{ Panel = panel2x24, Dimension = frame2x24WallMounted },
                new CabinetDimension{ Panel = panel2x24, Dimension = frame2x24FlushMounted },

                new CabinetDimension{ Panel = panel3x24, Dimension = frame3x24WallMounted },
                new CabinetDimension{ Panel = panel3x24, Dimension = frame3x24FlushMounted },

                new CabinetDimension{ Panel = panel4x24, Dimension = frame4x24WallMounted },
                new CabinetDimension{ Panel = panel4x24, Dimension = frame4x24FlushMounted },

                new CabinetDimension{ Panel = panel5x24, Dimension = frame5x24WallMounted },
                new CabinetDimension{ Panel = panel5x24, Dimension = frame5x24FlushMounted },

                new CabinetDimension{ Panel = panel6x24, Dimension = frame6x24WallMounted },
                new CabinetDimension{ Panel = panel6x24, Dimension = frame6x24FlushMounted },
            };

            // The shared Input is added here; the inlet-cabinet link to Input is required, so it
            // must be part of the same save.
            context.Inputs.Add(input);
            // DbSet Add and AddRange mark the whole reachable graph of new objects as Added. These
            // links therefore also bring in the cabinets, input and sizes they point at. Adding an
            // object that is already tracked as Added leaves it as it is, so the AddRange that
            // follows changes nothing about what is saved.
            context.PanelDimensions.AddRange(inletPanelParameters);

            // Labels number the cabinets 1 to 14 in the order listed here; the line cabinets go on
            // from 15.
            context.InletCabinets.AddRange(new InletCabinet[]
            {
                panel1x13,
                panel2x13,
                panel3x13,
                panel4x13,
                panel1x18,
                panel2x18,
                panel3x18,
                panel4x18,
                panel1x24,
                panel2x24,
                panel3x24,
                panel4x24,
                panel5x24,
                panel6x24
            });

            //--LineCabinets--

            var panel2x13Line = new LineCabinet
            {
                Frame = frame2x13,
                Label = "ШЭ-ЩО-15-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 1
            };

            // Line cabinets exist only for two or more rows, so there are none on the one-row
            // frames; each carries Current directly instead of an Input.
            var panel3x13Line = new LineCabinet
            {
                Frame = frame3x13,
                Label = "ШЭ-ЩО-16-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 2
            };

            // A line cabinet always gets the same ActiRailNumber as the inlet cabinet on the same
            // frame, here 3 for 4x13.
            var panel4x13Line = new LineCabinet
            {
                Frame = frame4x13,
                Label = "ШЭ-ЩО-17-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 13,
                ActiRailNumber = 3
            };

            // Same frame and rail number as panel2x18. Label 18 continues the line numbering that
            // began at 15.
            var panel2x18Line = new LineCabinet
            {
                Frame = frame2x18,
                Label = "ШЭ-ЩО-18-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 18,
                ActiRailNumber = 1
            };

            var panel3x18Line = new LineCabinet
            {
                Frame = frame3x18,
                Label = "ШЭ-ЩО-19-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 18,
                ActiRailNumber = 2
            };

            var panel4x18Line = new LineCabinet
            {
                Frame = frame4x18,
                Label = "ШЭ-ЩО-20-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 18,
                ActiRailNumber = 3
            };

            // 24-module line cabinets carry 24 modules per rail, the same as the inlet cabinets on
            // those frames.
            var panel2x24Line = new LineCabinet
            {
                Frame = frame2x24,
                Label = "ШЭ-ЩО-21-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 1
            };

            var panel3x24Line = new LineCabinet
            {
                Frame = frame3x24,
                Label = "ШЭ-ЩО-22-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2
            };

            var panel4x24Line = new LineCabinet
            {
                Frame = frame4x24,
                Label = "ШЭ-ЩО-23-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3
            };

            // 5x24 line, rail number 4, matching panel5x24.
            var panel5x24Line = new LineCabinet
            {
                Frame = frame5x24,
                Label = "ШЭ-ЩО-24-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 4
            };

            // The last line cabinet, label 25, so the family holds labels 1 to 25 with no gaps.
            var panel6x24Line = new LineCabinet
            {
                Frame = frame6x24,
                Label = "ШЭ-ЩО-25-63-УХЛ3.1",
                Current = current,
                PanelType = panelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 5
            };

            // Line cabinets reuse the same Dimension rows as the inlet cabinets of the same frame,
            // so one size row is shared by two cabinets.
            var linePanelParameters = new List<CabinetDimension>()
            {
                new CabinetDimension{ Panel = panel2x13Line, Dimension = frame2x13WallMounted },
                new CabinetDimension{ Panel = panel2x13Line, Dimension = frame2x13FlushMounted },

                new CabinetDimension{ Panel = panel3x13Line, Dimension = frame3x13WallMounted },
                new CabinetDimension{ Panel = panel3x13Line, Dimension = frame3x13FlushMounted },

                new CabinetDimension{ Panel = panel4x13Line, Dimension = frame4x13WallMounted },
                new CabinetDimension{ Panel = panel4x13Line, Dimension = frame4x13FlushMounted },

                new CabinetDimension{ Panel = panel2x18Line, Dimension = frame2x18WallMounted },
                new CabinetDimension{ Panel = panel2x18Line, Dimension = frame2x18FlushMounted },

                new CabinetDimension{ Panel = panel3x18Line, Dimension = frame3x18WallMounted },
                new CabinetDimension{ Panel = panel3x18Line, Dimension = frame3x18FlushMounted },

                new CabinetDimension{ Panel = panel4x18Line, Dimension = frame4x18WallMounted },
                new CabinetDimension{ Panel = panel4x18Line, Dimension = frame4x18FlushMounted },

                new CabinetDimension{ Panel = panel2x24Line, Dimension = frame2x24WallMounted },
                new CabinetDimension{ Panel = panel2x24Line, Dimension = frame2x24FlushMounted },

                new CabinetDimension{ Panel = panel3x24Line, Dimension = frame3x24WallMounted },
                new CabinetDimension{ Panel = panel3x24Line, Dimension = frame3x24FlushMounted },

                new CabinetDimension{ Panel = panel4x24Line, Dimension = frame4x24WallMounted },
                new CabinetDimension{ Panel = panel4x24Line, Dimension = frame4x24FlushMounted },

                new CabinetDimension{ Panel = panel5x24Line, Dimension = frame5x24WallMounted },
                new CabinetDimension{ Panel = panel5x24Line, Dimension = frame5x24FlushMounted },

                new CabinetDimension{ Panel = panel6x24Line, Dimension = frame6x24WallMounted },
                new CabinetDimension{ Panel = panel6x24Line, Dimension = frame6x24FlushMounted },
            };

            // Adds 22 links, two per line cabinet, all pointing at Dimension objects created
            // above. No new sizes are made for line cabinets.
            context.PanelDimensions.AddRange(linePanelParameters);

            // Eleven line cabinets: three each for the 13 and 18 widths and five for the 24 width.
            context.LineCabinets.AddRange(new LineCabinet[]
            {
                panel2x13Line,
                panel3x13Line,
                panel4x13Line,
                panel2x18Line,
                panel3x18Line,
                panel4x18Line,
                panel2x24Line,
                panel3x24Line,
                panel4x24Line,
                panel5x24Line,
                panel6x24Line
            });

            // A single save writes frames, ratings, sizes, inputs, cabinets and links together; if
            // it fails, none of this method's rows are stored.
            context.SaveChanges();
        }

        /// <summary>
        /// Runs after DropCreateDatabaseAlways has recreated the schema. Shared lookup data comes
        /// first, since every later step reads it by name.
        /// </summary>
        protected override void Seed(NkuContext context)
        {
            // CreateSho63 reads "Plastic", "IP40", the two mounting types, "One", "Wire", Current
            // 63 and "EndDistributionPanel" from the database. Whatever supplies those rows has to
            // have saved them before that call. A missing "Wire" row throws.
            CreateCommonData(context);
            // Every creator is passed this one context, so objects tracked by one call stay
            // tracked in the next. No call is wrapped in a handler, so an exception in any creator
            // ends Seed there and the creators after it do not run.
            CreatePanels63(context);
            CreatePanels80(context);
            CreatePanels100(context);
            CreatePanels125(context);
            CreatePanels160(context);
            CreatePanels200(context);
            CreatePanels250(context);
            CreatePanels320(context);

            CreateVru250(context);
            CreateVru630(context);

            CreatePr250(context);
            CreatePr630(context);

            CreateShro125(context);
            CreateShk63(context);


            // This family is seeded last and gets its lookup rows from CreateCommonData.
            CreateSho63(context);

            // The base Seed runs last, after every creator above has returned.
            base.Seed(context);
        }
    }
}
