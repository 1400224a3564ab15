/*
 * Seeds one family of 630 A cabinets as entity objects built in memory. CreateVru630 reads shared
 * reference rows from the context first, then builds five Input objects, one per supply variant.
 * It then creates 30 InletCabinet and 10 LineCabinet objects, each followed by the Output objects
 * that belong to the cabinet declared after it. The CabinetOutput lists and the CabinetDimension
 * lists are the only link between a cabinet and its outputs or its size. The context tracks
 * everything it is handed, and the tracked objects become rows when the method ends. If any lookup
 * or Add throws before that point, nothing from this method reaches the database.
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
		/// Builds the whole 630 A set in memory and writes it with the single SaveChanges at the
		/// end. Because the initializer derives from DropCreateDatabaseAlways, this runs against a
		/// freshly recreated database each time, so it never finds rows left from an earlier run.
		/// </summary>
		private static void CreateVru630(NkuContext context)
		{



			//-----------------------------------------ВРУ      ================================== 
			var frame = context.Frames.FirstOrDefault(x => x.Name == "Prisma Plus P");
			// The LINQ queries below go to the database, so they only find reference rows that an
			// earlier seeding step has already saved. Entities that are only added to the context,
			// and not yet saved, are not returned.
			var dimensionSide = context.Dimensions.FirstOrDefault(x => x.Width == 1200 && x.Depth == 400);
			// Two sizes are used. Double-section inlet cabinets get the 1200×400 size, and every
			// other cabinet gets the 1050×400 size (see inletCabinetDimensions and
			// lineCabinetDimensions).
			var dimensionDown = context.Dimensions.FirstOrDefault(x => x.Width == 1050 && x.Depth == 400);

			// FirstOrDefault returns null when a name is not seeded. The Input is then created and
			// saved with no InputsNumber, and nothing here reports it.
			var inputsNumber_one = context.InputsNumbers.FirstOrDefault(x => x.Name == "One");
			// Each of these five names feeds exactly one Input below. One goes to inlet630_1, Two
			// to inlet630_2, TwoWithSwitcher to inlet630_3, TwoCrossSwitchers to inlet630_4 and
			// TwoWithAutoFailOver to inlet630_5. Renaming a seeded row means changing the matching
			// string here as well.
			var inputsNumber_two = context.InputsNumbers.FirstOrDefault(x => x.Name == "Two");
			var inputsNumber_twoWithSwitcher = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoWithSwitcher");
			var inputsNumber_twoCrossSwitchers = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoCrossSwitchers");
			var inputsNumber_twoWithAutoFailOver = context.InputsNumbers.FirstOrDefault(x => x.Name == "TwoWithAutoFailOver");
			// Unlike the other lookups, this uses First, so a missing "Wire" row throws
			// InvalidOperationException before anything is added to the context.
			var inputConnectionType_wire = context.InputConnectionTypes.First(x => x.Name == "Wire");

			// The same Current row is shared by every Input here and by every LineCabinet below.
			var current_630 = context.Currents.FirstOrDefault(x => x.Value == 630);

			// This one PanelType row, like frame, is set on all 40 cabinets in this method. If the
			// name is not found, every cabinet is saved with no panel type, and nothing here
			// reports it.
			var panelType = context.PanelTypes.FirstOrDefault(x => x.Name == "InletDistributionPanel");//вводной распределительный щит


			//вводы
			var inlet630_1 = new Input { InputConnectionType = inputConnectionType_wire, InputsNumber = inputsNumber_one, Current = current_630 };
			// Each Input instance becomes one row. Many cabinets point at the same instance, so
			// they share that row's key rather than getting their own copy. For example,
			// inlet630_1 is used by eight cabinets.
			var inlet630_2 = new Input { InputConnectionType = inputConnectionType_wire, InputsNumber = inputsNumber_two, Current = current_630 };
			// inlet630_3 backs only one cabinet, the double-section vru_7_1_630_1.
			var inlet630_3 = new Input { InputConnectionType = inputConnectionType_wire, InputsNumber = inputsNumber_twoWithSwitcher, Current = current_630 };
			// inlet630_4 also backs a single cabinet, the double-section vru_7_1_630_0.
			var inlet630_4 = new Input { InputConnectionType = inputConnectionType_wire, InputsNumber = inputsNumber_twoCrossSwitchers, Current = current_630 };
			// inlet630_5 is shared by vru_7_2_630_2 and the nine single-section cabinets vru_7_311
			// to vru_7_319, so ten cabinets reference the same row.
			var inlet630_5 = new Input { InputConnectionType = inputConnectionType_wire, InputsNumber = inputsNumber_twoWithAutoFailOver, Current = current_630 };

			// The first three cabinets are double-section and have no CabinetOutput rows. They
			// differ only in the kind of dual supply they use.
			var vru_7_1_630_0 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-1-1-630-УХЛ4",
				Input = inlet630_4,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = true
			};
			// Every cabinet in this method uses ModulesAmountPerRail = 24. This one gets the
			// 1200×400 size through inletCabinetDimensions and has no CabinetOutput row.
			var vru_7_1_630_1 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-1-2-630-УХЛ4",
				Input = inlet630_3,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = true
			};
			// This is the only double-section cabinet whose Input is also used by single-section
			// cabinets. Changing inlet630_5 here changes it for vru_7_311 to vru_7_319 too.
			var vru_7_2_630_2 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-1-3-630-УХЛ4",
				Input = inlet630_5,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = true
			};

			// An Output stores its rating as a plain CurrentValue number, not as a reference to a
			// Current row, so 630 and 250 here are independent of current_630.
			var output_126_1 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2 = new Output
			{
				CurrentValue = 630
			};
			var output_126_3 = new Output
			{
				CurrentValue = 630
			};
			var output_126_4 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1 = new Output
			{
				CurrentValue = 250
			};

			// Adding an Output marks it as Added. Adding the same instance again later, in the
			// combined list near the end, leaves it tracked once, so it is still inserted only
			// once.
			context.Outputs.AddRange(new[]
			{
				output_126_1,output_126_2,output_126_3,output_126_4,output_125_1,
			});

			// A single-supply cabinet. Its outputs are the five declared just above it, which are
			// linked through inletCabinetOutputs: three at 630 and two at 250.
			var vru_7_3_630_1 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-4-630-УХЛ4",
				Input = inlet630_1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// These five Outputs (two at 630, three at 250) are linked in inletCabinetOutputs to
			// vru_7_3_630_2, the cabinet declared after them, not to vru_7_3_630_1 above. The same
			// rule holds for each later block: outputs declared below a cabinet belong to the next
			// one.
			var output_126_1_1 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_1 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3 = new Output
			{
				CurrentValue = 250
			};

			// Each block of outputs is handed to the context right after it is built. The cabinets
			// are added much later, so the outputs are tracked well before anything points to
			// them.
			context.Outputs.AddRange(new[]
			{
				output_126_1_1,output_126_2_1,output_125_1_1,output_125_1_2,output_125_1_3,
			});

			// Apart from its label, this cabinet has the same field values as vru_7_3_630_1. The
			// two differ only in the outputs linked to them.
			var vru_7_3_630_2 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-5-630-УХЛ4",
				Input = inlet630_1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_3_630_3: one output at 630 and four at 250.
			var output_126_1_2 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_1 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_1 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_1 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_126_1_2,output_125_1_1_1,output_125_1_2_1,output_125_1_3_1,output_125_1_4,
			});

			var vru_7_3_630_3 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-6-630-УХЛ4",
				Input = inlet630_1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_3_630_4: five outputs, all at 250.
			var output_125_1_1_2 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_2 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_2 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_1 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_2,output_125_1_2_2,output_125_1_3_2,output_125_1_4_1,output_125_1_5,
			});

			// vru_7_3_630_4 is the last cabinet on inlet630_1 without an ActiRailNumber. The next
			// four set it to 1, 2, 3 and 4 in turn.
			var vru_7_3_630_4 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-7-630-УХЛ4",
				Input = inlet630_1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_3_630_5: four outputs at 250.
			var output_125_1_1_3 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_3 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_3 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_2 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_3,output_125_1_2_3,output_125_1_3_3,output_125_1_4_2,
			});

			//ВРУ с 7 Р
			var vru_7_3_630_5 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-8-630-УХЛ4",
				Input = inlet630_1,
				ActiRailNumber = 1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_3_630_6: three outputs at 250.
			var output_125_1_1_4 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_4 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_4 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_4,output_125_1_2_4,output_125_1_3_4,
			});

			// Across vru_7_3_630_5 to vru_7_3_630_8, ActiRailNumber rises 1, 2, 3, 4 while the
			// count of linked 250 outputs falls 4, 3, 2, 1.
			var vru_7_3_630_6 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-9-630-УХЛ4",
				Input = inlet630_1,
				ActiRailNumber = 2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false

			};
			// This block goes to vru_7_3_630_7: two outputs at 250.
			var output_125_1_1_5 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_5 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_5,output_125_1_2_5,
			});

			var vru_7_3_630_7 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-10-630-УХЛ4",
				Input = inlet630_1,
				ActiRailNumber = 3,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false

			};
			// This single output goes to vru_7_3_630_8, the last cabinet on inlet630_1.
			var output_125_1_1_6 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_6
			});

			// This is the eighth and last cabinet that references inlet630_1. Its only output is
			// output_125_1_1_6. The next cabinet, vru_7_31, switches to inlet630_2 with
			// ActiRailNumber 5, and no CabinetOutput row names vru_7_31.
			var vru_7_3_630_8 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-11-630-УХЛ4",
				Input = inlet630_1,
				ActiRailNumber = 4,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false

			};
			//вводной автомат
			var vru_7_31 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-12-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 5,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_32, not vru_7_31: two outputs at 630 and one at 250.
			var output_126_1_3 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_2 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_7 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_126_1_3,output_126_2_2,output_125_1_1_7
			});

			// vru_7_32 appears twice in the InletCabinets.AddRange call below. Adding an instance
			// that is already tracked as Added leaves it as one row.
			var vru_7_32 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-13-630-УХЛ4",
				Input = inlet630_2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_33: two outputs at 630 and two at 250.
			var output_126_1_4 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_3 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_2_6 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_5 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_126_1_4,output_126_2_3,output_125_1_2_6,output_125_1_3_5
			});

			var vru_7_33 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-14-630-УХЛ4",
				Input = inlet630_2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_34: one output at 630 and three at 250.
			var output_126_1_5 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_8 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_7 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_6 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_126_1_5,output_125_1_1_8,output_125_1_2_7,output_125_1_3_6
			});

			var vru_7_34 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-15-630-УХЛ4",
				Input = inlet630_2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_35: four outputs at 250.
			var output_125_1_1_9 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_8 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_7 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_3 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_9,output_125_1_2_8,output_125_1_3_7,output_125_1_4_3
			});

			var vru_7_35 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-16-630-УХЛ4",
				Input = inlet630_2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_36: three outputs at 250.
			var output_125_1_1_10 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_9 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_8 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_10,output_125_1_2_9,output_125_1_3_8
			});

			// Within the inlet630_2 group, ActiRailNumber starts again at 1 here and runs 1, 2, 3,
			// 4 through vru_7_39. vru_7_310 then repeats 3. This cabinet is not in the
			// InletCabinets.AddRange call, but it is still tracked, because the join rows and size
			// rows that reference it are added.
			var vru_7_36 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-17-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_37: two outputs at 250.
			var output_125_1_1_11 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_10 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_11,output_125_1_2_10
			});

			var vru_7_37 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-18-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This single output goes to vru_7_38.
			var output_125_1_1_12 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_12
			});

			// vru_7_38 has one linked output. The two cabinets after it have none.
			var vru_7_38 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-19-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 3,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// No CabinetOutput row names vru_7_39, so it is saved with a size row and no outputs.
			var vru_7_39 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-20-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 4,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// vru_7_310 is the last of the ten inlet630_2 cabinets. It has ActiRailNumber 3, the
			// same value as vru_7_38, and no linked outputs. It is listed twice in the
			// InletCabinets.AddRange call.
			var vru_7_310 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-21-630-УХЛ4",
				Input = inlet630_2,
				ActiRailNumber = 3,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block is declared before vru_7_311 but is linked to it: two outputs at 630 and
			// one at 250. It is the first block for the inlet630_5 group.
			var output_126_1_6 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_4 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_13 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_126_1_6,output_126_2_4,output_125_1_1_13
			});

			// From here, cabinets use inlet630_5, which uses the "TwoWithAutoFailOver" inputs
			// number.
			var vru_7_311 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-22-630-УХЛ4",
				Input = inlet630_5,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_312: one output at 630 and two at 250.
			var output_126_1_7 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_14 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_11 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_7,output_125_1_1_14,output_125_1_2_11
			});

			var vru_7_312 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-23-630-УХЛ4",
				Input = inlet630_5,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_313: three outputs at 250.
			var output_125_1_1_15 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_12 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_9 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_15,output_125_1_2_12,output_125_1_3_9
			});

			var vru_7_313 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-24-630-УХЛ4",
				Input = inlet630_5,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_314: two outputs at 250.
			var output_125_1_1_16 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_13 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_16,output_125_1_2_13
			});

			var vru_7_314 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-25-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This block goes to vru_7_315: two outputs at 250.
			var output_125_1_1_17 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_14 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_17,output_125_1_2_14
			});

			var vru_7_315 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-26-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};

			// No CabinetOutput row names vru_7_316, so it is saved with a size row only.
			var vru_7_316 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-27-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 3,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// vru_7_317 has no outputs either. The single output declared right after it is linked
			// to vru_7_318.
			var vru_7_317 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-28-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This output at 630 belongs to vru_7_318 through inletCabinetOutputs.
			var output_126_1_8 = new Output
			{
				CurrentValue = 630
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_8,
			});

			var vru_7_318 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-29-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 2,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};
			// This output at 630 belongs to vru_7_319, the last inlet cabinet.
			var output_126_1_9 = new Output
			{
				CurrentValue = 630
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_9
			});

			// vru_7_319 is the ninth cabinet on inlet630_5. It has ActiRailNumber 1 and one output
			// at 630.
			var vru_7_319 = new InletCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-2-30-630-УХЛ4",
				Input = inlet630_5,
				ActiRailNumber = 1,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				IsDoubleSections = false
			};

			// The join rows tie each cabinet to its outputs. A cabinet that appears in no row here
			// is saved with no outputs. Each row holds references to the objects, so EF fills in
			// the keys when it saves.
			var inletCabinetOutputs = new List<CabinetOutput>
			{
				new CabinetOutput{Panel = vru_7_3_630_1, Output = output_126_1},
				new CabinetOutput{Panel = vru_7_3_630_1, Output = output_126_2},
				new CabinetOutput{Panel = vru_7_3_630_1, Output = output_126_3},
				new CabinetOutput{Panel = vru_7_3_630_1, Output = output_126_4},
				new CabinetOutput{Panel = vru_7_3_630_1, Output = output_125_1},

				new CabinetOutput{Panel = vru_7_3_630_2, Output = output_126_1_1},
				new CabinetOutput{Panel = vru_7_3_630_2, Output = output_126_2_1},
				new CabinetOutput{Panel = vru_7_3_630_2, Output = output_125_1_1},
				new CabinetOutput{Panel = vru_7_3_630_2, Output = output_125_1_2},
				new CabinetOutput{Panel = vru_7_3_630_2, Output = output_125_1_3},

				new CabinetOutput{Panel = vru_7_3_630_3, Output = output_126_1_2},
				new CabinetOutput{Panel = vru_7_3_630_3, Output = output_125_1_1_1},
				new CabinetOutput{Panel = vru_7_3_630_3, Output = output_125_1_2_1},
				new CabinetOutput{Panel = vru_7_3_630_3, Output = output_125_1_3_1},
				new CabinetOutput{Panel = vru_7_3_630_3, Output = output_125_1_4},

				new CabinetOutput{Panel = vru_7_3_630_4, Output = output_125_1_1_2},
				new CabinetOutput{Panel = vru_7_3_630_4, Output = output_125_1_2_2},
				new CabinetOutput{Panel = vru_7_3_630_4, Output = output_125_1_3_2},
				new CabinetOutput{Panel = vru_7_3_630_4, Output = output_125_1_4_1},
				new CabinetOutput{Panel = vru_7_3_630_4, Output = output_125_1_5},

				new CabinetOutput{Panel = vru_7_3_630_5, Output = output_125_1_1_3},
				new CabinetOutput{Panel = vru_7_3_630_5, Output = output_125_1_2_3},
				new CabinetOutput{Panel = vru_7_3_630_5, Output = output_125_1_3_3},
				new CabinetOutput{Panel = vru_7_3_630_5, Output = output_125_1_4_2},

				new CabinetOutput{Panel = vru_7_3_630_6, Output = output_125_1_1_4},
				new CabinetOutput{Panel = vru_7_3_630_6, Output = output_125_1_2_4},
				new CabinetOutput{Panel = vru_7_3_630_6, Output = output_125_1_3_4},

				new CabinetOutput{Panel = vru_7_3_630_7, Output = output_125_1_1_5},
				new CabinetOutput{Panel = vru_7_3_630_7, Output = output_125_1_2_5},

				new CabinetOutput{Panel = vru_7_3_630_8, Output = output_125_1_1_6},

				new CabinetOutput{Panel = vru_7_32, Output = output_126_1_3},
				new CabinetOutput{Panel = vru_7_32, Output = output_126_2_2},
				new CabinetOutput{Panel = vru_7_32, Output = output_125_1_1_7},

				new CabinetOutput{Panel = vru_7_33, Output = output_126_1_4},
				new CabinetOutput{Panel = vru_7_33, Output = output_126_2_3},
				new CabinetOutput{Panel = vru_7_33, Output = output_125_1_2_6},
				new CabinetOutput{Panel = vru_7_33, Output = output_125_1_3_5},

				new CabinetOutput{Panel = vru_7_34, Output = output_126_1_5},
				new CabinetOutput{Panel = vru_7_34, Output = output_125_1_1_8},
				new CabinetOutput{Panel = vru_7_34, Output = output_125_1_2_7},
				new CabinetOutput{Panel = vru_7_34, Output = output_125_1_3_6},

				new CabinetOutput{Panel = vru_7_35, Output = output_125_1_1_9},
				new CabinetOutput{Panel = vru_7_35, Output = output_125_1_2_8},
				new CabinetOutput{Panel = vru_7_35, Output = output_125_1_3_7},
				new CabinetOutput{Panel = vru_7_35, Output = output_125_1_4_3},

				new CabinetOutput{Panel = vru_7_36, Output = output_125_1_1_10},
				new CabinetOutput{Panel = vru_7_36, Output = output_125_1_2_9},
				new CabinetOutput{Panel = vru_7_36, Output = output_125_1_3_8},

				new CabinetOutput{Panel = vru_7_37, Output = output_125_1_1_11},
				new CabinetOutput{Panel = vru_7_37, Output = output_125_1_2_10},

				new CabinetOutput{Panel = vru_7_38, Output = output_125_1_1_12},

				new CabinetOutput{Panel = vru_7_311, Output = output_126_1_6},
				new CabinetOutput{Panel = vru_7_311, Output = output_126_2_4},
				new CabinetOutput{Panel = vru_7_311, Output = output_125_1_1_13},

				new CabinetOutput{Panel = vru_7_312, Output = output_126_1_7},
				new CabinetOutput{Panel = vru_7_312, Output = output_125_1_1_14},
				new CabinetOutput{Panel = vru_7_312, Output = output_125_1_2_11},

				new CabinetOutput{Panel = vru_7_313, Output = output_125_1_1_15},
				new CabinetOutput{Panel = vru_7_313, Output = output_125_1_2_12},
				new CabinetOutput{Panel = vru_7_313, Output = output_125_1_3_9},

				new CabinetOutput{Panel = vru_7_314, Output = output_125_1_1_16},
				new CabinetOutput{Panel = vru_7_314, Output = output_125_1_2_13},

				new CabinetOutput{Panel = vru_7_315, Output = output_125_1_1_17},
				new CabinetOutput{Panel = vru_7_315, Output = output_125_1_2_14},

				new CabinetOutput{Panel = vru_7_318, Output = output_126_1_8},

				new CabinetOutput{Panel = vru_7_319, Output = output_126_1_9},
			};

			// Every inlet cabinet gets exactly one size row. Only the three double-section
			// cabinets use dimensionSide.
			var inletCabinetDimensions = new List<CabinetDimension>
			{
				new CabinetDimension{Panel=vru_7_1_630_0,Dimension=dimensionSide},
				new CabinetDimension{Panel=vru_7_1_630_1,Dimension=dimensionSide},
				new CabinetDimension{Panel=vru_7_2_630_2,Dimension=dimensionSide},

				new CabinetDimension{Panel=vru_7_3_630_1,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_2,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_3,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_4,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_5,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_6,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_7,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_3_630_8,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_31,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_32,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_33,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_34,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_35,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_36,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_37,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_38,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_39,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_310,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_311,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_312,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_313,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_314,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_315,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_316,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_317,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_318,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_319,Dimension=dimensionDown},
			};

			//-----------------------------------------если фидерные щиты отстоят далеко ==================================

			var panelOutput_8 = new Output
			{
				CurrentValue = 630
			};
			// The six panelOutput objects (four at 630, two at 250) are all linked to vru_7_320,
			// the first line cabinet, declared just after them.
			var panelOutput_8_1 = new Output
			{
				CurrentValue = 630
			};
			var panelOutput_8_2 = new Output
			{
				CurrentValue = 630
			};
			var panelOutput_8_3 = new Output
			{
				CurrentValue = 630
			};
			var panelOutput_9_1 = new Output
			{
				CurrentValue = 250
			};
			var panelOutput_9_2 = new Output
			{
				CurrentValue = 250
			};

			// These outputs are tracked before any LineCabinet exists. EF resolves the keys only
			// at save time, so declaring them ahead of their cabinet is harmless.
			context.Outputs.AddRange(new[]
			{
				panelOutput_8,panelOutput_8_1,panelOutput_8_2,panelOutput_8_3,panelOutput_9_1,
				panelOutput_9_2
			});

			// Line cabinets carry a Current directly, instead of an Input with supply options.
			var vru_7_320 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-31-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24
			};
			// This block goes to vru_7_321: three outputs at 630 and three at 250.
			var output_126_1_10 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_5 = new Output
			{
				CurrentValue = 630
			};
			var output_126_3_1 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_18 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_22 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_16 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_10,output_126_2_5,output_126_3_1,output_125_1_1_18,output_125_1_2_22,output_125_1_3_16
			});

			// Every line cabinet uses frame, panelType, current_630 and 24 modules per rail. The
			// ten differ in label, in ActiRailNumber (set only on the last five) and in their
			// linked outputs.
			var vru_7_321 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-32-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24
			};
			// This block goes to vru_7_322: two outputs at 630 and five at 250.
			var output_126_1_11 = new Output
			{
				CurrentValue = 630
			};
			var output_126_2_6 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_19 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_15 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_10 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_4 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5_1 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_11,output_126_2_6,output_125_1_1_19,output_125_1_2_15,output_125_1_3_10,output_125_1_4_4,output_125_1_5_1
			});

			var vru_7_322 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-33-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24
			};

			// This block goes to vru_7_323: one output at 630 and six at 250.
			var output_126_1_12 = new Output
			{
				CurrentValue = 630
			};
			var output_125_1_1_20 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_16 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_11 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_5 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5_2 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_6_2 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_126_1_12,output_125_1_1_20,output_125_1_2_16,output_125_1_3_11,output_125_1_4_5,output_125_1_5_2,output_125_1_6_2
			});

			var vru_7_323 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-34-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24
			};
			// This block goes to vru_7_324: seven outputs, all at 250.
			var output_125_1_1_21 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_17 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_12 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_6 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5_3 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_6 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_7 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_21,output_125_1_2_17,output_125_1_3_12,output_125_1_4_6,output_125_1_5_3,output_125_1_6,output_125_1_7
			});

			var vru_7_324 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-35-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24
			};
			// This block goes to vru_7_325: six outputs at 250.
			var output_125_1_1_22 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_18 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_13 = new Output
			{
				CurrentValue = 250
			};

			var output_125_1_4_7 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5_4 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_6_1 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_22,output_125_1_2_18,output_125_1_3_13,output_125_1_4_7,output_125_1_5_4,output_125_1_6_1
			});

			// From vru_7_325 to vru_7_329, ActiRailNumber runs 1 to 5. Their linked 250 outputs
			// number 5, 4, 2 and 1 for vru_7_326 to vru_7_329.
			var vru_7_325 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-36-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				ActiRailNumber = 1
			};
			// This block goes to vru_7_326: five outputs at 250.
			var output_125_1_1_23 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_19 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_14 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_8 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_5_5 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_23,output_125_1_2_19,output_125_1_3_14,output_125_1_4_8,output_125_1_5_5
			});

			var vru_7_326 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-37-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				ActiRailNumber = 2
			};
			// This block goes to vru_7_327: four outputs at 250.
			var output_125_1_1_24 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_20 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_3_15 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_4_9 = new Output
			{
				CurrentValue = 250
			};

			context.Outputs.AddRange(new[]
			{
				output_125_1_1_24,output_125_1_2_20,output_125_1_3_15,output_125_1_4_9
			});

			var vru_7_327 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-38-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				ActiRailNumber = 3
			};
			// This block goes to vru_7_328: two outputs at 250.
			var output_125_1_1_25 = new Output
			{
				CurrentValue = 250
			};
			var output_125_1_2_21 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_25,output_125_1_2_21
			});

			var vru_7_328 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-39-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				ActiRailNumber = 4
			};
			// This single output goes to vru_7_329.
			var output_125_1_1_26 = new Output
			{
				CurrentValue = 250
			};


			context.Outputs.AddRange(new[]
			{
				output_125_1_1_26
			});

			// vru_7_329 is the last line cabinet, with ActiRailNumber 5 and one linked output.
			var vru_7_329 = new LineCabinet
			{
				Frame = frame,
				Label = "ШЭ-ВРУ-3-40-630-УХЛ4",
				Current = current_630,
				PanelType = panelType,
				ModulesAmountPerRail = 24,
				ActiRailNumber = 5
			};


			// Outputs are linked to line cabinets only through these rows. The variable names do
			// not decide which cabinet an output belongs to.
			var lineCabinetOutputs = new List<CabinetOutput>
			{
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_8},
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_8_1},
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_8_2},
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_8_3},
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_9_1},
				new CabinetOutput{Panel = vru_7_320, Output = panelOutput_9_2},

				new CabinetOutput{Panel = vru_7_321, Output = output_126_1_10},
				new CabinetOutput{Panel = vru_7_321, Output = output_126_2_5},
				new CabinetOutput{Panel = vru_7_321, Output = output_126_3_1},
				new CabinetOutput{Panel = vru_7_321, Output = output_125_1_1_18},
				new CabinetOutput{Panel = vru_7_321, Output = output_125_1_2_22},
				new CabinetOutput{Panel = vru_7_321, Output = output_125_1_3_16},

				new CabinetOutput{Panel = vru_7_322, Output = output_126_1_11},
				new CabinetOutput{Panel = vru_7_322, Output = output_126_2_6},
				new CabinetOutput{Panel = vru_7_322, Output = output_125_1_1_19},
				new CabinetOutput{Panel = vru_7_322, Output = output_125_1_2_15},
				new CabinetOutput{Panel = vru_7_322, Output = output_125_1_3_10},
				new CabinetOutput{Panel = vru_7_322, Output = output_125_1_4_4},
				new CabinetOutput{Panel = vru_7_322, Output = output_125_1_5_1},

				new CabinetOutput{Panel = vru_7_323, Output = output_126_1_12},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_1_20},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_2_16},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_3_11},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_4_5},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_5_2},
				new CabinetOutput{Panel = vru_7_323, Output = output_125_1_6_2},

				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_1_21},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_2_17},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_3_12},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_4_6},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_5_3},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_6},
				new CabinetOutput{Panel = vru_7_324, Output = output_125_1_7},

				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_1_22},
				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_2_18},
				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_3_13},
				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_4_7},
				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_5_4},
				new CabinetOutput{Panel = vru_7_325, Output = output_125_1_6_1},

				new CabinetOutput{Panel = vru_7_326, Output = output_125_1_1_23},
				new CabinetOutput{Panel = vru_7_326, Output = output_125_1_2_19},
				new CabinetOutput{Panel = vru_7_326, Output = output_125_1_3_14},
				new CabinetOutput{Panel = vru_7_326, Output = output_125_1_4_8},
				new CabinetOutput{Panel = vru_7_326, Output = output_125_1_5_5},

				new CabinetOutput{Panel = vru_7_327, Output = output_125_1_1_24},
				new CabinetOutput{Panel = vru_7_327, Output = output_125_1_2_20},
				new CabinetOutput{Panel = vru_7_327, Output = output_125_1_3_15},
				new CabinetOutput{Panel = vru_7_327, Output = output_125_1_4_9},

				new CabinetOutput{Panel = vru_7_328, Output = output_125_1_1_25},
				new CabinetOutput{Panel = vru_7_328, Output = output_125_1_2_21},

				new CabinetOutput{Panel = vru_7_329, Output = output_125_1_1_26},
			};

			// All line cabinets use the 1050×400 size.
			var lineCabinetDimensions = new List<CabinetDimension>
			{
				new CabinetDimension{Panel=vru_7_320,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_321,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_322,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_323,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_324,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_325,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_326,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_327,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_328,Dimension=dimensionDown},
				new CabinetDimension{Panel=vru_7_329,Dimension=dimensionDown},
			};

			//inputs
			context.Inputs.Add(inlet630_1);
			// These Inputs are already reachable from the cabinets' navigation properties, so EF
			// would insert them on save anyway. Adding them here marks them explicitly. Their
			// order does not affect the keys that the cabinets end up referencing.
			context.Inputs.Add(inlet630_2);
			// inlet630_3 and inlet630_4 are each reachable from only one double-section cabinet,
			// so these explicit Adds are their first registration with the context.
			context.Inputs.Add(inlet630_3);
			context.Inputs.Add(inlet630_5);
			context.Inputs.Add(inlet630_4);

			//outputs
			context.Outputs.AddRange(new[]
			{
				output_126_1,output_126_2,output_126_3,output_126_4,output_125_1,
				output_126_1_1,output_126_2_1,output_125_1_1,output_125_1_2,output_125_1_3,
				output_126_1_2,output_125_1_1_1,output_125_1_2_1,output_125_1_3_1,output_125_1_4,
				output_125_1_1_2,output_125_1_2_2,output_125_1_3_2,output_125_1_4_1,output_125_1_5,
				output_125_1_1_3,output_125_1_2_3,output_125_1_3_3,output_125_1_4_2,
				output_125_1_1_4,output_125_1_2_4,output_125_1_3_4,
				output_125_1_1_5,output_125_1_2_5,
				output_125_1_1_6,
				output_126_1_3,output_126_2_2,output_125_1_1_7,
				output_126_1_4,output_126_2_3,output_125_1_2_6,output_125_1_3_5,
				output_126_1_5,output_125_1_1_8,output_125_1_2_7,output_125_1_2_7,
				output_125_1_1_9,output_125_1_2_8,output_125_1_3_7,output_125_1_4_3,
				output_125_1_1_10,output_125_1_2_9,output_125_1_3_8,
				output_125_1_1_11,output_125_1_2_10,
				output_125_1_1_12,
				output_126_1_6,output_126_2_4,output_125_1_1_13,
				output_126_1_7,output_126_1_7,output_125_1_1_14,output_125_1_2_11,
				output_125_1_1_15,output_125_1_2_12,output_125_1_3_9,
				output_125_1_1_16,output_125_1_2_13,
				output_125_1_1_17,output_125_1_2_14,
				output_126_1_8,
				output_126_1_9,
				panelOutput_8,panelOutput_8_1,panelOutput_8_2,panelOutput_8_3,panelOutput_9_1,panelOutput_9_2,
				output_126_1_10,output_126_2_5,output_126_3_1,output_125_1_1_18,output_125_1_2_22,output_125_1_3_16,
				output_126_1_11,output_126_2_6,output_125_1_1_19,output_125_1_2_15,output_125_1_3_10,output_125_1_4_4,output_125_1_5_1,
				output_126_1_12,output_125_1_1_20,output_125_1_2_16,output_125_1_3_11,output_125_1_4_5,output_125_1_5_2,output_125_1_6_2,
				output_125_1_1_21,output_125_1_2_17,output_125_1_3_12,output_125_1_4_6,output_125_1_4_5,output_125_1_5_2,output_125_1_6_2,
				output_125_1_1_22,output_125_1_2_18,output_125_1_3_13,output_125_1_4_7,output_125_1_5_5,
				output_125_1_1_23,output_125_1_2_19,output_125_1_3_14,output_125_1_4_8,output_125_1_5_5,
				output_125_1_1_24,output_125_1_2_20,output_125_1_3_15,output_125_1_4_9,
				output_125_1_1_25,output_125_1_2_21,
				output_125_1_1_26
			});

			//cabinets
			context.InletCabinets.AddRange(new[]
			{
				vru_7_1_630_0,
				vru_7_1_630_1,
				vru_7_2_630_2,
				vru_7_3_630_1,
				vru_7_3_630_2,
				vru_7_3_630_3,
				vru_7_3_630_4,
				vru_7_3_630_5,
				vru_7_3_630_6,
				vru_7_3_630_7,
				vru_7_3_630_8,
				vru_7_31,
				vru_7_32,
				vru_7_32,
				vru_7_33,
				vru_7_34,
				vru_7_35,
				vru_7_37,
				vru_7_38,
				vru_7_39,
				vru_7_310,
				vru_7_310,
				vru_7_311,
				vru_7_312,
				vru_7_313,
				vru_7_314,
				vru_7_315,
				vru_7_316,
				vru_7_317,
				vru_7_318,
				vru_7_319,
				vru_7_319
			});

			// The join rows are added after the cabinets and outputs they point at are tracked.
			// The order of these calls does not affect the order of inserts, because EF sorts the
			// inserts by their foreign key dependencies when it saves.
			context.CabinetOutputs.AddRange(inletCabinetOutputs);
			// CabinetDimension rows go into the PanelDimensions set. Adding a row marks every
			// untracked entity it references as Added, so a cabinet reached only through a size
			// row or a join row is still inserted.
			context.PanelDimensions.AddRange(inletCabinetDimensions);

			// Adding an entity that is already tracked as Added does not create a second row, so
			// each LineCabinet instance is inserted once.
			context.LineCabinets.AddRange(new[]
			{
				vru_7_320,
				vru_7_321,
				vru_7_322,
				vru_7_322,
				vru_7_323,
				vru_7_324,
				vru_7_325, 
				vru_7_326, 
				vru_7_327, 
				vru_7_328, 
				vru_7_329
			});

			// The line cabinets are already tracked from the call above, so these rows only add
			// the links.
			context.CabinetOutputs.AddRange(lineCabinetOutputs);
			// Each of the ten line cabinets gets one size row, all pointing at the same
			// dimensionDown row.
			context.PanelDimensions.AddRange(lineCabinetDimensions);

			// This is the only save. All inputs, outputs, cabinets and links are written in one
			// transaction, so if it fails none of them are stored.
			context.SaveChanges();


		}
	}



}
