/*
 * Seeds a family of seven small plastic line cabinets, each with a current of 63 and the
 * end-distribution panel type, one cabinet per frame size. It first looks up shared reference rows
 * (material, IP rating, mounting types, current, panel type), which must already be in the
 * database. It then builds the frames, links each frame to IP40, builds a wall-mounted and a
 * flush-mounted dimension per size, creates the cabinets and joins each cabinet to its dimensions.
 * The whole object graph is staged in the context and written by the single SaveChanges at the
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using NkuSelector.Model;
using System.Data.Entity;
namespace NkuSelector.Context.Initializer
{
    internal partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {
        /// <summary>
        /// Expects the lookup tables to be saved already. FirstOrDefault on a DbSet queries the
        /// database, not entities that were only added to the context, so a lookup row added in the
        /// same unsaved batch would come back null.
        /// </summary>
        private static void CreateShk63(NkuContext context)
        {
            // If no material named Plastic exists, plastic is null and every frame below is left
            // without a material. Each later FirstOrDefault lookup falls back to null in the same
            // way.
            var plastic = context.Materials.FirstOrDefault(x => "Plastic" == x.Name);

            // The frame name gives rails by modules per rail. For example, 2x12 is matched below
            // by a cabinet with ActiRailNumber 2 and ModulesAmountPerRail 12.
            var miniFrame14 = new Frame
            {
                Name = "Mini Pragma 1x4",
                Description = "Zallanex Electric Mini Pragma 1x4",
                Material = plastic,
            };

            var miniFrame16 = new Frame
            {
                Name = "Mini Pragma 1x6",
                Description = "Zallanex Electric Mini Pragma 1x6",
                Material = plastic,
            };

            var miniFrame18 = new Frame
            {
                Name = "Mini Pragma 1x8",
                Description = "Zallanex Electric Mini Pragma 1x8",
                Material = plastic,
            };

            var miniFrame112 = new Frame
            {
                Name = "Mini Pragma 1x12",
                Description = "Zallanex Electric Mini Pragma 1x12",
                Material = plastic,
            };

            var miniFrame118 = new Frame
            {
                Name = "Mini Pragma 1x18",
                Description = "Zallanex Electric Mini Pragma 1x18",
                Material = plastic,
            };

            var miniFrame212 = new Frame
            {
                Name = "Mini Pragma 2x12",
                Description = "Zallanex Electric Mini Pragma 2x12",
                Material = plastic,
            };

            var miniFrame312 = new Frame
            {
                Name = "Mini Pragma 3x12",
                Description = "Zallanex Electric Mini Pragma 3x12",
                Material = plastic,
            };

            // This only stages the frames as Added. No keys exist until SaveChanges, so the links
            // built below refer to these frame objects rather than to ids.
            context.Frames.AddRange(new[] { miniFrame14, miniFrame16, miniFrame18, miniFrame112, miniFrame118, miniFrame212, miniFrame312 });

            var ip40 = context.Ips.FirstOrDefault(x => x.Name == "IP40");

            // Adds one join row per frame, all pointing at the same IP40 record, so this frame
            // family carries that single rating.
            context.IpFrames.AddRange(new[]
            {
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame14,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame16,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame18,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame112,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame118,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame212,
                },
                new IpFrame
                {
                    Ip = ip40,
                    Frame = miniFrame312,
                },
            });

            // Each frame size gets two dimension records, one per mounting type. The cabinet is
            // later tied to both through CabinetDimension rows.
            var mountingTypeWM = context.MountingType.FirstOrDefault(x => x.Name == "WallMounted");
            var mountingTypeFM = context.MountingType.FirstOrDefault(x => x.Name == "FlushMounted");

            // For single-rail sizes the wall-mounted width grows by 18 per module (124 for 4, 160
            // for 6, 196 for 8, 268 for 12, 376 for 18). Each flush-mounted width is 26 more (124
            // becomes 150), and flush depth is 98 against 102 wall-mounted.
            var miniDimension14WM = new Dimension
            {
                Height = 198,
                Width = 124,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension14FM = new Dimension
            {
                Height = 252,
                Width = 150,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            var miniDimension16WM = new Dimension
            {
                Height = 198,
                Width = 160,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension16FM = new Dimension
            {
                Height = 252,
                Width = 186,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            // From 8 modules up the wall-mounted height rises from 198 to 228, while the
            // flush-mounted height stays 252 for every single-rail size.
            var miniDimension18WM = new Dimension
            {
                Height = 228,
                Width = 196,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension18FM = new Dimension
            {
                Height = 252,
                Width = 222,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            var miniDimension112WM = new Dimension
            {
                Height = 228,
                Width = 268,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension112FM = new Dimension
            {
                Height = 252,
                Width = 294,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            var miniDimension118WM = new Dimension
            {
                Height = 228,
                Width = 376,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension118FM = new Dimension
            {
                Height = 252,
                Width = 402,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            // Each extra rail adds 125 to the flush-mounted height (252, 377, 502). Wall-mounted
            // height goes 228, 353, 468, so its step is 125 and then 115.
            var miniDimension212WM = new Dimension
            {
                Height = 353,
                Width = 268,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension212FM = new Dimension
            {
                Height = 377,
                Width = 294,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            var miniDimension312WM = new Dimension
            {
                Height = 468,
                Width = 268,
                Depth = 102,
                MountingType = mountingTypeWM,
            };

            var miniDimension312FM = new Dimension
            {
                Height = 502,
                Width = 294,
                Depth = 98,
                MountingType = mountingTypeFM,
            };

            // The order of this list has no effect on insert order, because EF sorts inserts by
            // foreign-key dependencies at SaveChanges.
            context.Dimensions.AddRange(new[]
            {
                miniDimension14WM, miniDimension14FM,
                miniDimension16WM, miniDimension16FM,
                miniDimension18WM, miniDimension18FM,
                miniDimension112WM, miniDimension112FM,
                miniDimension118WM, miniDimension118FM,
                miniDimension212WM,miniDimension212FM,
            });

            // Matches the current by its numeric Value rather than by a name. All seven cabinets
            // share this one current record and the one end-distribution panel type.
            var current63 = context.Currents.FirstOrDefault(x => x.Value == 63);
            var panelTypeEDP = context.PanelTypes.FirstOrDefault(x => x.Name == "EndDistributionPanel");

            // Labels number the cabinets 1 to 7 in frame-size order. Total modules are
            // ActiRailNumber times ModulesAmountPerRail, so 1x4 gives 1 × 4 = 4.
            var panel14 = new LineCabinet
            {
                Frame = miniFrame14,
                Label = "ШЭ-ЩК-1-63-УХЛ3.1",
                ActiRailNumber = 1,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 4,
            };

            var panel16 = new LineCabinet
            {
                Frame = miniFrame16,
                Label = "ШЭ-ЩК-2-63-УХЛ3.1",
                ActiRailNumber = 1,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 6,
            };

            var panel18 = new LineCabinet
            {
                Frame = miniFrame18,
                Label = "ШЭ-ЩК-3-63-УХЛ3.1",
                ActiRailNumber = 1,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 8,
            };

            var panel112 = new LineCabinet
            {
                Frame = miniFrame112,
                Label = "ШЭ-ЩК-4-63-УХЛ3.1",
                ActiRailNumber = 1,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 12,
            };

            var panel118 = new LineCabinet
            {
                Frame = miniFrame118,
                Label = "ШЭ-ЩК-5-63-УХЛ3.1",
                ActiRailNumber = 1,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 18,
            };

            // Multi-rail cabinets keep 12 modules per rail and vary ActiRailNumber, so 2x12 holds
            // 2 × 12 = 24 modules and 3x12 holds 36.
            var panel212 = new LineCabinet
            {
                Frame = miniFrame212,
                Label = "ШЭ-ЩК-6-63-УХЛ3.1",
                ActiRailNumber = 2,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 12,
            };

            var panel312 = new LineCabinet
            {
                Frame = miniFrame312,
                Label = "ШЭ-ЩК-7-63-УХЛ3.1",
                ActiRailNumber = 3,
                Current = current63,
                PanelType = panelTypeEDP,
                ModulesAmountPerRail = 12,
            };

            // Fourteen join rows, two per cabinet, pair each cabinet with the wall-mounted and the
            // flush-mounted dimension built for its own frame size.
            var panelDimensions = new List<CabinetDimension>
            {
                new CabinetDimension
                {
                    // Panel and Dimension are set as navigation objects, so the join row's foreign
                    // keys are filled from the related entities' generated keys during
                    // SaveChanges.
                    Panel = panel14,
                    Dimension = miniDimension14WM,
                },
                new CabinetDimension
                {
                    Panel = panel14,
                    Dimension = miniDimension14FM,
                },
                new CabinetDimension
                {
                    Panel = panel16,
                    Dimension = miniDimension16WM,
                },
                new CabinetDimension
                {
                    Panel = panel16,
                    Dimension = miniDimension16FM,
                },
                new CabinetDimension
                {
                    Panel = panel18,
                    Dimension = miniDimension18WM,
                },
                new CabinetDimension
                {
                    Panel = panel18,
                    Dimension = miniDimension18FM,
                },
                new CabinetDimension
                {
                    Panel = panel112,
                    Dimension = miniDimension112WM,
                },
                new CabinetDimension
                {
                    Panel = panel112,
                    Dimension = miniDimension112FM,
                },
                new CabinetDimension
                {
                    Panel = panel118,
                    Dimension = miniDimension118WM,
                },
                new CabinetDimension
                {
                    Panel = panel118,
                    Dimension = miniDimension118FM,
                },
                new CabinetDimension
                {
                    Panel = panel212,
                    Dimension = miniDimension212WM,
                },
                new CabinetDimension
                {
                    Panel = panel212,
                    Dimension = miniDimension212FM,
                },
                new CabinetDimension
                {
                    Panel = panel312,
                    Dimension = miniDimension312WM,
                },
                new CabinetDimension
                {
                    Panel = panel312,
                    Dimension = miniDimension312FM,
                },
            };

            // AddRange on a DbSet also marks as Added any untracked panel or dimension these rows
            // reference. Those entities are inserted even if no earlier AddRange listed them.
            context.PanelDimensions.AddRange(panelDimensions);

            // The cabinets are already Added through the join rows above, so adding them again
            // leaves them in that state and does not duplicate them.
            context.LineCabinets.AddRange(new[] {  panel14, panel16, panel18, panel112, panel118, panel212, panel312, });
            // One SaveChanges writes frames, IP links, dimensions, cabinets and join rows inside a
            // single EF transaction, so a failure here persists none of them. Generated keys are
            // assigned at this point.
            context.SaveChanges();

        }
    }
}
