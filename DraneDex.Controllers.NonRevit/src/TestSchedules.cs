/*
 * Holds sample schedule rows as tab-separated strings, which NonRevitReportDirector turns into a
 * data table. The first row is the header of eight columns, the second holds only a group name,
 * and each later row is an item with eight fields, the last two empty.
 */
using System.Collections.Generic;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Schedule1 is a public static field that is not readonly, so any change to it is seen by
    /// every caller.
    /// </summary>
    public class TestSchedules
    {
        /// <summary> Schedule1 </summary>
        public static List<string> Schedule1 = new List<string>
        {
            "Name\tМарка\tPart Number\tЗавод-изготовитель\tUnit\tCount\tADSK_Масса_Текст\tComments",
            "SpecificationTestPanel1\t\t\t\t\t\t\t",
            "Автоматический выключатель 1P, 10 A, хар-ка B, Icn = 6000 A\tiC60N 1P B10\tA9F78110\tZallanex Electric\tшт.\t10\t\t",
            "Автоматический выключатель 1P, 16 A, хар-ка B, Icn = 6000 A\tiC60N 1P B16\tA9F78116\tZallanex Electric\tшт.\t1\t\t",
            "Автоматический выключатель 1P, 16 A, хар-ка C, Icn = 6000 A\tiC60N 1P C16\tA9F79116\tZallanex Electric\tшт.\t3\t\t",
            "Автоматический выключатель 1P, 20 A, хар-ка C, Icn = 6000 A\tiC60N 1P C20\tA9F79120\tZallanex Electric\tшт.\t1\t\t"
        };
    }
}
