/*
 * Builds fixed, in-memory RevitFamily objects, each holding a hard-coded set of RevitSymbol
 * entries. Every public method follows the same path. It takes an id for the family and constructs
 * it, then takes one id per symbol while building a list in which each symbol is handed that
 * family, and finally appends the list to the family's RevitSymbols and returns the family as
 * IRevitFamily. All methods draw ids from one static counter, so the numbers a family receives
 * depend on how many ids all earlier calls in the process have already consumed. The sheet
 * families leave CodeFunction unset, while the panel and schedule families tag each symbol as
 * header or data.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Holds only static members and no per-instance state, so creating an instance has no effect
    /// on the ids produced.
    /// </summary>
    public class NonRevitFamiliesHelper
    {
        /// <summary>
        /// Next id to hand out. It starts at 0 by default, is shared by every method below, and
        /// nothing in this class resets it.
        /// </summary>
        private static int _id;

        /// <summary>
        /// Post-increment returns the current value and then advances the counter, so reading Id is
        /// a side effect: three reads in a fresh process yield 0, 1 and 2. Any extra read consumes
        /// a number and shifts every id handed out after it. In C#'s default unchecked context the
        /// int would wrap to int.MinValue after int.MaxValue.
        /// </summary>
        private static int Id => _id++;

        /// <summary>
        /// 1-Sheets-First
        /// </summary>
        public static IRevitFamily GetSheetFamily1()
        {
            const string mainSymbolName = "Sheet Family 1 - Первые листы";
            // The family takes its id before any of its symbols because the constructor runs
            // before the list initializer. If this is the first call in a fresh process, the
            // family gets 0 and its ten symbols get 1 through 10, and a following GetSheetFamily2
            // starts at 11. The constant goes to the RevitFamily constructor together with that
            // id; no symbol receives it.
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            // Symbols are built in the order written, so their ids rise down the list. The five
            // "Книж" names take the lower five ids and the five "Альб" names take the next five.
            // Each symbol is given the same mainFamily reference before it is attached.
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "А1 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А1 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Альб - Первый лист"),
            };
            // The symbols are attached only here, after all of them exist. Until this line, each
            // symbol already references the family, but the family's RevitSymbols does not yet
            // contain them.
            mainFamily.RevitSymbols.AddRange(symbols);
            // Each call builds a new family and new symbols with fresh ids. Calling this twice
            // therefore gives two separate objects with different ids, not one cached family.
            return mainFamily;
        }

        /// <summary>
        /// 2-Sheets-Last
        /// </summary>
        public static IRevitFamily GetSheetFamily2()
        {
            // Same layout as GetSheetFamily1, with "Последующий лист" in place of "Первый лист".
            // It has ten symbols, five "Книж" then five "Альб", and uses eleven ids in all.
            const string mainSymbolName = "Sheet Family 2 - Последующие листы";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "А1 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А1 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Альб - Последующий лист"),
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }

        /// <summary>
        /// 3-Sheets-Combined sheets
        /// </summary>
        public static IRevitFamily GetSheetFamily3()
        {
            // Unlike families 1 and 2, the name passed to this family has no text after the
            // number.
            const string mainSymbolName = "Sheet Family 3";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            // Holds the twenty names of families 1 and 2 in blocks of five, A1 to A5: "Книж -
            // Первый лист", then "Книж - Последующий лист", then "Альб - Первый лист", then "Альб
            // - Последующий лист". It consumes twenty-one ids. The names repeat those of the other
            // two families, but these are separate symbol objects with their own ids and this
            // family as owner.
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "А1 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Книж - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А1 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Книж - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А1 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Альб - Первый лист"),
                new RevitSymbol(mainFamily, Id, "А1 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А2 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А3 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А4 - Альб - Последующий лист"),
                new RevitSymbol(mainFamily, Id, "А5 - Альб - Последующий лист"),
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }

        /// <summary>
        /// 4-Sheets-First-Lat
        /// </summary>
        public static IRevitFamily GetSheetFamily4()
        {
            // Latin-named first-sheet family with only five symbols, A1 to A5, and no
            // "Книж"/"Альб" split. It uses six ids.
            const string mainSymbolName = "Sheet Family 4 - First sheets";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "A1 - First"),
                new RevitSymbol(mainFamily, Id, "A2 - First"),
                new RevitSymbol(mainFamily, Id, "A3 - First"),
                new RevitSymbol(mainFamily, Id, "A4 - First"),
                new RevitSymbol(mainFamily, Id, "A5 - First"),
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }

        /// <summary>
        /// 5-Sheets-Next-Lat
        /// </summary>
        public static IRevitFamily GetSheetFamily5()
        {
            // Mirrors GetSheetFamily4 with "Next" in place of "First": again five symbols and six
            // ids.
            const string mainSymbolName = "Sheet Family 5 - Next sheets";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "A1 - Next"),
                new RevitSymbol(mainFamily, Id, "A2 - Next"),
                new RevitSymbol(mainFamily, Id, "A3 - Next"),
                new RevitSymbol(mainFamily, Id, "A4 - Next"),
                new RevitSymbol(mainFamily, Id, "A5 - Next"),
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 6-Sheets-Combined-Lat
        /// </summary>
        public static IRevitFamily GetSheetFamily6()
        {
            // Like GetSheetFamily3, this family is given a name with only a number after it.
            const string mainSymbolName = "Sheet Family 6";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            // Combines the names of families 4 and 5, with all five "First" names before the five
            // "Next" names. That gives ten symbols and eleven ids.
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, "A1 - First"),
                new RevitSymbol(mainFamily, Id, "A2 - First"),
                new RevitSymbol(mainFamily, Id, "A3 - First"),
                new RevitSymbol(mainFamily, Id, "A4 - First"),
                new RevitSymbol(mainFamily, Id, "A5 - First"),
                new RevitSymbol(mainFamily, Id, "A1 - Next"),
                new RevitSymbol(mainFamily, Id, "A2 - Next"),
                new RevitSymbol(mainFamily, Id, "A3 - Next"),
                new RevitSymbol(mainFamily, Id, "A4 - Next"),
                new RevitSymbol(mainFamily, Id, "A5 - Next"),
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }

        /// <summary>
        /// 7-HeaderFamily-1
        /// </summary>
        public static IRevitFamily GetPanelHeaderFamily1()
        {
            // Each symbol name is paired with an object initializer, so CodeFunction is set right
            // after each RevitSymbol constructor returns and before the symbol is added to the
            // list.
            const string mainSymbolName1 = "Тип 1";
            const string mainSymbolName2 = "Тип 2";
            const string mainSymbolName3 = "Тип 3";
            const string mainSymbolName = "Panel Header Family 1";
            // Ids follow the same order as in the sheet families: the family first, then one per
            // symbol in list order. This family uses four consecutive ids.
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    // Every symbol here is tagged ReportPanelScheduleHeader. The sheet families
                    // above never assign CodeFunction, so their symbols keep whatever value
                    // RevitSymbol gives them on construction.
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                }
            };
            // The returned family has three symbols, each with its own id, even though the names
            // "Тип 1" to "Тип 3" also appear in other families.
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 8-HeaderFamily-2
        /// </summary>
        public static IRevitFamily GetPanelHeaderFamily2()
        {
            // Panel header family with only two symbols, so it consumes three ids rather than
            // four.
            const string mainSymbolName1 = "Тип 1";
            const string mainSymbolName2 = "Тип 2";
            const string mainSymbolName = "Panel Header Family 2";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    // Same header tag as GetPanelHeaderFamily1; only the family name and the
                    // symbol count differ.
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 9-HeaderFamily-3
        /// </summary>
        public static IRevitFamily GetPanelHeaderFamily3()
        {
            // Latin-named version of GetPanelHeaderFamily1: three symbols, "Type 1" to "Type 3",
            // all tagged ReportPanelScheduleHeader.
            const string mainSymbolName1 = "Type 1";
            const string mainSymbolName2 = "Type 2";
            const string mainSymbolName3 = "Type 3";
            const string mainSymbolName = "Panel Header Family 3";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleHeader
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 10-DataFamily-1
        /// </summary>
        public static IRevitFamily GetPanelDataFamily1()
        {
            // Same shape as GetPanelHeaderFamily1, with three "Тип" symbols and four ids.
            const string mainSymbolName1 = "Тип 1";
            const string mainSymbolName2 = "Тип 2";
            const string mainSymbolName3 = "Тип 3";
            const string mainSymbolName = "Panel Data Family 1";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    // Differs from the panel header families only in this tag,
                    // ReportPanelScheduleData, which every symbol here receives.
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 11-DataFamily-2
        /// </summary>
        public static IRevitFamily GetPanelDataFamily2()
        {
            // Two-symbol data family using three ids, the same shape as GetPanelHeaderFamily2.
            const string mainSymbolName1 = "Тип 1";
            const string mainSymbolName2 = "Тип 2";
            const string mainSymbolName = "Panel Data Family 2";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 12-DataFamily-3
        /// </summary>
        public static IRevitFamily GetPanelDataFamily3()
        {
            // Latin-named data family with three symbols, tagged like GetPanelDataFamily1 and
            // using four ids.
            const string mainSymbolName1 = "Type 1";
            const string mainSymbolName2 = "Type 2";
            const string mainSymbolName3 = "Type 3";
            const string mainSymbolName = "Panel Data Family 3";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportPanelScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 13-CommonFamily-1
        /// </summary>
        public static IRevitFamily GetScheduleCommonFamily1()
        {
            // These four symbols mix both tags within one family: the first two become headers and
            // the last two become data, in the order written.
            const string mainSymbolName1 = "Заголовок 1";
            const string mainSymbolName2 = "Заголовок 2";
            const string mainSymbolName3 = "Данные 1";
            const string mainSymbolName4 = "Данные 2";
            // Five ids are consumed, one for the family and four for its symbols.
            const string mainSymbolName = "Ведомость 1";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    // The header symbols take ReportScheduleHeader, not the panel tag used by the
                    // panel families. The two symbols after them take ReportScheduleData.
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName4)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 14-CommonFamily-2
        /// </summary>
        public static IRevitFamily GetScheduleCommonFamily2()
        {
            // Uses Latin symbol names with the same header-then-data split as
            // GetScheduleCommonFamily1, while the family name passed below is in Cyrillic.
            const string mainSymbolName1 = "Header 1";
            const string mainSymbolName2 = "Header 2";
            const string mainSymbolName3 = "Data 1";
            const string mainSymbolName4 = "Data 2";
            const string mainSymbolName = "Спецификация 2";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName1)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName2)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName3)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName4)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 15-HeaderFamily-1
        /// </summary>
        public static IRevitFamily GetScheduleHeaderFamily1()
        {
            // Only the values of these constants reach the symbols, in the order "Тип 1", "Тип 2",
            // "Тип 3"; the constant names do not carry into the built objects.
            const string mainSymbolName11 = "Тип 1";
            const string mainSymbolName12 = "Тип 2";
            const string mainSymbolName13 = "Тип 3";
            const string mainSymbolName = "Header Family 1";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName11)
                {
                    // Every symbol is tagged ReportScheduleHeader, so unlike the common families
                    // this family contains headers only.
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName12)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName13)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 16-HeaderFamily-2
        /// </summary>
        public static IRevitFamily GetScheduleHeaderFamily2()
        {
            // Latin counterpart of GetScheduleHeaderFamily1, with three header symbols and four
            // ids.
            const string mainSymbolName11 = "Type 1";
            const string mainSymbolName12 = "Type 2";
            const string mainSymbolName13 = "Type 3";
            const string mainSymbolName = "Header Family 2";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName11)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName12)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName13)
                {
                    CodeFunction = CodeFunction.ReportScheduleHeader
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 17-DataFamily-1
        /// </summary>
        public static IRevitFamily GetScheduleDataFamily1()
        {
            // As above, only the constant values matter. The three symbols are built and numbered
            // in the order "Тип 1", "Тип 2", "Тип 3".
            const string mainSymbolName17 = "Тип 1";
            const string mainSymbolName21 = "Тип 2";
            const string mainSymbolName31 = "Тип 3";
            const string mainSymbolName = "Data Family 1";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName17)
                {
                    // Every symbol receives ReportScheduleData, making this a data-only family.
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName21)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName31)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                }
            };
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
        /// <summary>
        /// 18-DataFamily-2
        /// </summary>
        public static IRevitFamily GetScheduleDataFamily2()
        {
            // Latin counterpart of GetScheduleDataFamily1, tagging "Type 1" to "Type 3" as
            // ReportScheduleData.
            const string mainSymbolName17 = "Type 1";
            const string mainSymbolName21 = "Type 2";
            const string mainSymbolName31 = "Type 3";
            const string mainSymbolName = "Data Family 2";
            var mainFamily = new RevitFamily(Id, mainSymbolName);
            var symbols = new List<IRevitSymbol>
            {
                new RevitSymbol(mainFamily, Id, mainSymbolName17)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName21)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                },
                new RevitSymbol(mainFamily, Id, mainSymbolName31)
                {
                    CodeFunction = CodeFunction.ReportScheduleData
                }
            };
            // The symbols are attached after construction and a new family is returned. The shared
            // counter has advanced by four during this call.
            mainFamily.RevitSymbols.AddRange(symbols);
            return mainFamily;
        }
    }
}
