/*
 * Seeds catalogue rows for three cabinet sets, rated 250 A, 630 A and 125 A. Each set has inlet
 * cabinets, which take a shared wired main Input, and line cabinets, which carry a Current row
 * directly. Each method looks up shared reference rows by name or value, builds cabinets and
 * CabinetDimension link rows in memory, adds them to the context and calls SaveChanges once at its
 * end. CreatePr630 makes no dimensions of its own and queries the twelve that CreatePr250 saved,
 * so CreatePr250 must run and save first. CreateShro125 makes its own frame and sizes. The
 * DropCreateDatabaseAlways base drops and recreates the database each time the initializer runs.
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
        /// Builds the 250 A set: twelve floor-mounted sizes, one shared Input, six inlet and six
        /// line cabinets, and one link row per cabinet to its 600 mm body size. All rows are saved
        /// together at the end. The saved dimensions are what CreatePr630 later finds by width and
        /// height.
        /// </summary>
        private static void CreatePr250(NkuContext context)
        {
            // The query runs against the database and does not see entities that are added but not
            // yet saved. If no frame has this name, frame is null and all twelve cabinets below
            // get a null Frame.
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus G");

            // Only the dimensions made here get this mounting type. CreatePr630 reuses these rows,
            // so its cabinets point at the same floor-mounted sizes without setting a mounting
            // type themselves.
            var mountingType = context.MountingType.FirstOrDefault(x => x.Name == "FloorMounted");
            
            // Each height has two rows. The 600 mm wide row is the cabinet body and the 300 mm
            // wide row is its cable bay. Heights go down in 150 mm steps within each group (1830,
            // 1680, 1530, then 1230, 1080, 930), and the rail count drops by one at each step.
            Dimension dim600x250x1830mm = new Dimension {Width = 600, Depth = 250, Height = 1830, MountingType = mountingType};
            // In this method each 300 mm row is used only as a cabinet's CableBayDimension, and
            // each 600 mm row only through the link lists below. All twelve are still saved,
            // because CreatePr630 reads them back.
            Dimension dim300x250x1830mm = new Dimension {Width = 300, Depth = 250, Height = 1830, MountingType = mountingType};
            Dimension dim600x250x1680mm = new Dimension {Width = 600, Depth = 250, Height = 1680, MountingType = mountingType};
            Dimension dim300x250x1680mm = new Dimension {Width = 300, Depth = 250, Height = 1680, MountingType = mountingType};
            Dimension dim600x250x1530mm = new Dimension {Width = 600, Depth = 250, Height = 1530, MountingType = mountingType};
            Dimension dim300x250x1530mm = new Dimension {Width = 300, Depth = 250, Height = 1530, MountingType = mountingType};
            Dimension dim600x250x1230mm = new Dimension {Width = 600, Depth = 250, Height = 1230, MountingType = mountingType};
            Dimension dim300x250x1230mm = new Dimension {Width = 300, Depth = 250, Height = 1230, MountingType = mountingType};
            
            // Cabinets of the same height share one Dimension object, so each height and width
            // gives one database row, however many cabinets point at it.
            Dimension dim600x250x1080mm = new Dimension {Width = 600, Depth = 250, Height = 1080, MountingType = mountingType};
            Dimension dim300x250x1080mm = new Dimension {Width = 300, Depth = 250, Height = 1080, MountingType = mountingType};
            Dimension dim600x250x930mm = new Dimension {Width = 600, Depth = 250, Height = 930, MountingType = mountingType};
            Dimension dim300x250x930mm = new Dimension {Width = 300, Depth = 250, Height = 930, MountingType = mountingType};

            // Looked up by Name. If no row matches, the Input below gets a null InputsNumber
            // rather than an error.
            var oneInputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            // Unlike the FirstOrDefault lookups around it, First throws InvalidOperationException
            // when no connection type is named Wire. In this method it is the only lookup that
            // stops the run instead of leaving a null.
            var wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");
            // Matched by numeric Value. The same row is shared by the Input and by all six line
            // cabinets, so the inlet and line cabinets of this set carry the same rating.
            var current250 = context.Currents.FirstOrDefault(x => x.Value == 250);
            
            // All twelve cabinets here, and all those in the two methods below, use this one panel
            // type.
            var endDistributionPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "EndDistributionPanel");

            
            // One Input object is shared by all six inlet cabinets, so one Input row is inserted,
            // and every inlet cabinet of this set refers to it.
            var wire250AMainInput = new Input {InputConnectionType = wireConnectionType, InputsNumber = oneInputsNumber, Current = current250};

            // Inlet cabinets have one rail fewer than the line cabinet of the same height: 6 here
            // at 1830 mm against 7 for the 1830 mm line cabinet. The 300 mm cable bay is set
            // directly. The 600 mm body size is linked only through cabinetDimsPr250Shre.
            var cabinetPr250Shre1 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-1-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 6,
                CableBayDimension = dim300x250x1830mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // One step down, at 1680 mm with five rails. The middle number of the label counts up
            // by one for each step down in height.
            var cabinetPr250Shre2 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-2-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 5,
                CableBayDimension = dim300x250x1680mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr250Shre3 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-3-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 4,
                CableBayDimension = dim300x250x1530mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // The first cabinet of the lower height group, at 1230 mm. The rail count keeps
            // falling by one across the jump from 1530 mm, so it is 3 here.
            var cabinetPr250Shre4 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-4-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 3,
                CableBayDimension = dim300x250x1230mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr250Shre5 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-5-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 2,
                CableBayDimension = dim300x250x1080mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // The last inlet cabinet, at the bottom height of 930 mm with a single rail. The six
            // inlet labels use middle numbers 1 to 6, and the line cabinets continue with 7 to 12.
            var cabinetPr250Shre6 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-6-250-УХЛ4",
                Input = wire250AMainInput,
                ActiRailNumber = 1,
                CableBayDimension = dim300x250x930mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // Links each inlet cabinet to the 600 mm size of the same height as its cable bay, one
            // row per cabinet, six rows in all. The height match is kept in the listing itself.
            // For example, cabinetPr250Shre4 has the 300x250x1230 cable bay and is linked here to
            // 600x250x1230.
            var cabinetDimsPr250Shre = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // Panel takes an InletCabinet here and a LineCabinet in the second list, so
                    // both cabinet kinds go into the one PanelDimensions set.
                    Panel = cabinetPr250Shre1,
                    Dimension = dim600x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Shre2,
                    Dimension = dim600x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Shre3,
                    Dimension = dim600x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Shre4,
                    Dimension = dim600x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Shre5,
                    Dimension = dim600x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Shre6,
                    Dimension = dim600x250x930mm
                }
            };
            
            // Line cabinets take no Input and hold the Current row themselves. Rails run from 7 at
            // 1830 mm down to 2 at 930 mm, one above the inlet cabinet of each height, with the
            // same 300 mm cable bays.
            var cabinetAPr250Ll1 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-7-250-УХЛ4",
                ActiRailNumber = 7,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x1830mm
            };
            
            var cabinetPr250Ll2 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-8-250-УХЛ4",
                ActiRailNumber = 6,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x1680mm
            };
            
            var cabinetPr250Ll3 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-9-250-УХЛ4",
                ActiRailNumber = 5,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x1530mm
            };
            
            // At 1230 mm this line cabinet has four rails, where the inlet cabinet of that height
            // has three.
            var cabinetPr250Ll4 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-10-250-УХЛ4",
                ActiRailNumber = 4,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x1230mm
            };
            
            var cabinetPr250Ll5 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-11-250-УХЛ4",
                ActiRailNumber = 3,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x1080mm
            };
            
            // The bottom line cabinet keeps the one-rail lead: two rails at 930 mm against one for
            // the 930 mm inlet cabinet.
            var cabinetPr250Ll6 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-12-250-УХЛ4",
                ActiRailNumber = 2,
                Current = current250,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                CableBayDimension = dim300x250x930mm
            };
            
            // Uses the same one-row-per-cabinet pairing as the inlet list, linking each line
            // cabinet to the 600 mm row of its own height.
            var cabinetDimsPr250Ll = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    Panel = cabinetAPr250Ll1,
                    Dimension = dim600x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Ll2,
                    Dimension = dim600x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Ll3,
                    Dimension = dim600x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Ll4,
                    Dimension = dim600x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Ll5,
                    Dimension = dim600x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr250Ll6,
                    Dimension = dim600x250x930mm
                }
            };
            
            
            // All twelve sizes are added explicitly, including the 300 mm rows that are reached
            // only through CableBayDimension. The order in this array does not set the insert
            // order. Entity Framework orders inserts by foreign-key dependencies when SaveChanges
            // runs.
            context.Dimensions.AddRange(new [] {dim600x250x1830mm, dim300x250x1830mm, dim600x250x1680mm, dim300x250x1680mm,
                dim600x250x1530mm, dim300x250x1530mm, dim600x250x1230mm, dim300x250x1230mm,
                dim600x250x1080mm, dim300x250x1080mm, dim600x250x930mm, dim300x250x930mm});
            // Added once, because the six inlet cabinets hold the same object and the change
            // tracker tracks one entity per object.
            context.Inputs.Add(wire250AMainInput);
            context.InletCabinets.AddRange(new [] {cabinetPr250Shre1, cabinetPr250Shre2, cabinetPr250Shre3, cabinetPr250Shre4, cabinetPr250Shre5, cabinetPr250Shre6});
            // Adding a link row also marks any untracked cabinet it points to as Added. The line
            // cabinets therefore become Added here, and the later AddRange finds them already
            // Added and does not add them twice.
            context.PanelDimensions.AddRange(cabinetDimsPr250Shre);
            context.PanelDimensions.AddRange(cabinetDimsPr250Ll);
            context.LineCabinets.AddRange(new [] {cabinetAPr250Ll1, cabinetPr250Ll2, cabinetPr250Ll3, cabinetPr250Ll4, cabinetPr250Ll5, cabinetPr250Ll6});
            // One SaveChanges writes every row of this method. It must finish before CreatePr630
            // runs, because that method finds these dimensions by database query.
            context.SaveChanges();
        }
        
        /// <summary>
        /// Builds the 630 A set with the same heights, rail counts and label numbers as
        /// CreatePr250, reusing the twelve saved dimensions instead of making new ones. Unlike
        /// CreatePr250, it links each cabinet to both the 600 mm and the 300 mm size of its height.
        /// Each link list therefore holds twelve rows for six cabinets.
        /// </summary>
        private static void CreatePr630(NkuContext context)
        {
            var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus G");
            // Matches on width and height only, not depth. Among the rows CreatePr250 saves, each
            // width and height pair is unique, so each query picks the row its variable is named
            // after. If nothing matches, the variable is null and the cabinets using it get a null
            // size.
            var dim600x250x1830mm = context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 1830);
            var dim300x250x1830mm = context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 1830);
            var dim600x250x1680mm = context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 1680);
            var dim300x250x1680mm = context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 1680);
            var dim600x250x1530mm = context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 1530);
            var dim300x250x1530mm =context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 1530);
            var dim600x250x1230mm =context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 1230);
            var dim300x250x1230mm =context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 1230);
            var dim600x250x1080mm =context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 1080);
            var dim300x250x1080mm =context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 1080);
            var dim600x250x930mm = context.Dimensions.FirstOrDefault(x => x.Width == 600 && x.Height == 930);
            var dim300x250x930mm = context.Dimensions.FirstOrDefault(x => x.Width == 300 && x.Height == 930);

            var oneInputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            // As in CreatePr250, this First throws if no Wire row exists, while the other lookups
            // return null.
            var wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");
            
            // This is the only reference lookup that differs from CreatePr250: the Currents row
            // with Value 630.
            var current630 = context.Currents.FirstOrDefault(x => x.Value == 630);
            
            var endDistributionPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "EndDistributionPanel");

            
            // A new Input row for 630 A, separate from the 250 A one, shared by the six inlet
            // cabinets below.
            var wire630AMainInput = new Input {InputConnectionType = wireConnectionType, InputsNumber = oneInputsNumber, Current = current630};

            // Rail counts and cable bays follow CreatePr250 exactly, 6 down to 1 rails for heights
            // 1830 down to 930 mm. The cable bays here are rows loaded from the database, not new
            // objects.
            var cabinetPr630Shre1 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-1-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 6,
                CableBayDimension = dim300x250x1830mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr630Shre2 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-2-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 5,
                CableBayDimension = dim300x250x1680mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr630Shre3 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-3-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 4,
                CableBayDimension = dim300x250x1530mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr630Shre4 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-4-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 3,
                CableBayDimension = dim300x250x1230mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr630Shre5 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-5-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 2,
                CableBayDimension = dim300x250x1080mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPr630Shre6 = new InletCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-6-630-УХЛ4",
                Input = wire630AMainInput,
                ActiRailNumber = 1,
                CableBayDimension = dim300x250x930mm,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // Two link rows per cabinet, one for each width at the same height, giving twelve
            // entries for six cabinets. For example, cabinetPr630Shre1 is linked to 600x250x1830
            // and 300x250x1830, and the 300 mm row is also its CableBayDimension.
            var cabinetDimsPr630Shre = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre1,
                    Dimension = dim600x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre1,
                    Dimension = dim300x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre2,
                    Dimension =dim600x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre2,
                    Dimension =dim300x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre3,
                    Dimension = dim600x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre3,
                    Dimension = dim300x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre4,
                    Dimension =dim600x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre4,
                    Dimension =dim300x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre5,
                    Dimension = dim600x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre5,
                    Dimension = dim300x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre6,
                    Dimension =dim600x250x930mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Shre6,
                    Dimension =dim300x250x930mm
                }
            };
            
            // Line cabinets repeat the 250 A pattern with Current set to the 630 A row: 7 rails at
            // 1830 mm down to 2 at 930 mm, each one above the inlet cabinet of its height.
            var cabinetPr630Ll1 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-7-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 7,
                CableBayDimension = dim300x250x1830mm
            };
            
            var cabinetPr630Ll2 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-8-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 6,
                CableBayDimension = dim300x250x1680mm
            };
            
            var cabinetPr630Ll3 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-9-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 5,
                CableBayDimension = dim300x250x1530mm
            };
            
            var cabinetPr630Ll4 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-10-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 4,
                CableBayDimension = dim300x250x1230mm
            };
            
            var cabinetPr630Ll5 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-11-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3,
                CableBayDimension = dim300x250x1080mm
            };
            
            var cabinetPr630Ll6 = new LineCabinet
            {
                Frame = frame,
                Label = "ШЭ-ПР-12-630-УХЛ4",
                Current = current630,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2,
                CableBayDimension = dim300x250x930mm
            };
            
            // Uses the same two-rows-per-cabinet pattern as cabinetDimsPr630Shre, twelve entries
            // for the six line cabinets.
            var cabinetDimsPr630Ll = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll1,
                    Dimension = dim600x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll1,
                    Dimension = dim300x250x1830mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll2,
                    Dimension =dim600x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll2,
                    Dimension =dim300x250x1680mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll3,
                    Dimension = dim600x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll3,
                    Dimension = dim300x250x1530mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll4,
                    Dimension =dim600x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll4,
                    Dimension =dim300x250x1230mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll5,
                    Dimension = dim600x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll5,
                    Dimension = dim300x250x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll6,
                    Dimension =dim600x250x930mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPr630Ll6,
                    Dimension =dim300x250x930mm
                }
            };
            
            
            // No dimensions are added here. The twelve were loaded by query and are tracked as
            // Unchanged, so saving writes only the new rows that point to them. Passing them to
            // Add would set them to Added and insert copies.
            context.Inputs.Add(wire630AMainInput);
            // Unlike CreatePr250, the link rows are added before the cabinets. The cabinets are
            // reached through Panel and marked Added either way, so the order of these calls does
            // not change what is saved.
            context.PanelDimensions.AddRange(cabinetDimsPr630Shre);
            context.PanelDimensions.AddRange(cabinetDimsPr630Ll);
            context.InletCabinets.AddRange(new [] {cabinetPr630Shre1, cabinetPr630Shre2, cabinetPr630Shre3, cabinetPr630Shre4, cabinetPr630Shre5, cabinetPr630Shre6});
            context.LineCabinets.AddRange(new [] {cabinetPr630Ll1, cabinetPr630Ll2, cabinetPr630Ll3, cabinetPr630Ll4, cabinetPr630Ll5, cabinetPr630Ll6});
            // Saves the 630 A input, the twelve cabinets and the twenty-four link rows in one
            // call.
            context.SaveChanges();
        }
        
        /// <summary>
        /// Builds the 125 A set on a frame of its own, with four sizes whose height falls from 1080
        /// mm to 630 mm. Inlet cabinets here get no cable bay, and the four line cabinets all point
        /// at one zero-sized dimension as their cable bay. As in CreatePr250, each cabinet is
        /// linked to one size only.
        /// </summary>
        private static void CreateShro125(NkuContext context)
        {
            // The frame is created here, not looked up, so nothing has to be saved beforehand. The
            // cabinets below point at this in-memory object and receive its key when SaveChanges
            // inserts it.
            var prismaPack = new Frame {Name="Prisma Pack", Description = "Zallanex Electric Prisma Pack"};

            context.Frames.Add(prismaPack);
            
            // All four real sizes are 550 mm wide and 186 mm deep, and the height drops in 150 mm
            // steps: 1080, 930, 780, 630.
            Dimension dim550x186x1080mm = new Dimension {Width = 550, Depth = 186, Height = 1080};
            // These sizes set no MountingType, unlike the sizes made in CreatePr250, so that
            // property is left unset.
            Dimension dim550x186x930mm = new Dimension {Width = 550, Depth = 186, Height = 930};
            Dimension dim550x186x780mm = new Dimension {Width = 550, Depth = 186, Height = 780};
            Dimension dim550x186x630mm = new Dimension {Width = 550, Depth = 186, Height = 630};
            // This row is in neither link list. It is used only as the CableBayDimension of the
            // four line cabinets below.
            Dimension dim0x0x0mm = new Dimension {Width = 0, Height = 0, Depth = 0};

            var oneInputsNumber = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
            // As in the two methods above, this First throws when no Wire row exists.
            var wireConnectionType = context.InputConnectionTypes.First(x => x.Name == "Wire");
            
            // If no Currents row has Value 125, the Input and all four line cabinets get a null
            // Current.
            var current125 = context.Currents.FirstOrDefault(x => x.Value == 125);
            
            var endDistributionPanelType = context.PanelTypes.FirstOrDefault(x => x.Name == "EndDistributionPanel");

            
            // A third Input row, shared by the four inlet cabinets of this set.
            var wire125AMainInput = new Input {InputConnectionType = wireConnectionType, InputsNumber = oneInputsNumber, Current = current125};

            // These inlet cabinets set no CableBayDimension at all. Their rails go from 4 down to
            // 1 for heights 1080 down to 630 mm, with sizes linked through cabinetDimsPrismaA.
            var cabinetPrismaShroA1 = new InletCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-1-125-УХЛ3.1",
                Input = wire125AMainInput,
                ActiRailNumber = 4,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPrismaShroA2 = new InletCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-2-125-УХЛ3.1",
                Input = wire125AMainInput,
                ActiRailNumber = 3,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            var cabinetPrismaShroA3 = new InletCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-3-125-УХЛ3.1",
                Input = wire125AMainInput,
                ActiRailNumber = 2,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
                        
            // The last inlet cabinet, with one rail at 630 mm.
            var cabinetPrismaShroA4 = new InletCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-4-125-УХЛ3.1",
                Input = wire125AMainInput,
                ActiRailNumber = 1,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24
            };
            
            // One link row per cabinet, pairing each inlet cabinet with one of the four sizes by
            // position, from tallest to shortest.
            var cabinetDimsPrismaA = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    Panel = cabinetPrismaShroA1,
                    Dimension = dim550x186x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPrismaShroA2,
                    Dimension =dim550x186x930mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPrismaShroA3,
                    Dimension = dim550x186x780mm
                }
                ,
                new CabinetDimension
                {
                    Panel = cabinetPrismaShroA4,
                    Dimension = dim550x186x630mm
                }
            };
            
            // Line cabinets carry 5 down to 2 rails, one above the inlet cabinet of the same
            // height, for example 5 against 4 at 1080 mm. Label middle numbers go on from 5, after
            // the inlet cabinets' 1 to 4.
            var cabinetPrismaA8 = new LineCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-5-125-УХЛ3.1",
                Current = current125,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 5,
                CableBayDimension = dim0x0x0mm
            };
            
            var cabinetPrismaA9 = new LineCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-6-125-УХЛ3.1",
                Current = current125,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 4,
                CableBayDimension = dim0x0x0mm
            };
            
            var cabinetPrismaA10 = new LineCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-7-125-УХЛ3.1",
                Current = current125,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 3,
                CableBayDimension = dim0x0x0mm
            };
            
            // The shortest line cabinet, two rails at 630 mm. Like the other three, it has the
            // zero-sized cable bay.
            var cabinetPrismaA11 = new LineCabinet
            {
                Frame = prismaPack,
                Label = "ШЭ-ЩРО-8-125-УХЛ3.1",
                Current = current125,
                PanelType = endDistributionPanelType,
                ModulesAmountPerRail = 24,
                ActiRailNumber = 2,
                CableBayDimension = dim0x0x0mm
            };
            
            // Pairs the line cabinets with the same four sizes as the inlet list, so both lists
            // refer to the same four size rows.
            var cabinetDimsPrismaK = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    Panel = cabinetPrismaA8,
                    Dimension = dim550x186x1080mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPrismaA9,
                    Dimension =dim550x186x930mm
                },
                new CabinetDimension
                {
                    Panel = cabinetPrismaA10,
                    Dimension = dim550x186x780mm
                }
                ,
                new CabinetDimension
                {
                    Panel = cabinetPrismaA11,
                    Dimension = dim550x186x630mm
                }
            };
            
            // Adds all five new sizes, the zero-sized one included. The frame was added earlier,
            // and every other new row is added by the calls below before the single SaveChanges.
            context.Dimensions.AddRange(new [] {dim550x186x1080mm, dim550x186x930mm, dim550x186x780mm, dim550x186x630mm,
                dim0x0x0mm
            });
            context.Inputs.Add(wire125AMainInput);
            context.InletCabinets.AddRange(new [] {cabinetPrismaShroA1, cabinetPrismaShroA2, cabinetPrismaShroA3, cabinetPrismaShroA4});
            context.PanelDimensions.AddRange(cabinetDimsPrismaA);
            context.PanelDimensions.AddRange(cabinetDimsPrismaK);
            context.LineCabinets.AddRange(new [] {cabinetPrismaA8, cabinetPrismaA9, cabinetPrismaA10, cabinetPrismaA11});
            // Inserts the frame, sizes, input, eight cabinets and eight link rows together.
            context.SaveChanges();
        }
    }
}
