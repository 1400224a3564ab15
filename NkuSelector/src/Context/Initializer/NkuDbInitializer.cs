/*
 * Builds the fixed reference rows of an Entity Framework context and saves them in one batch:
 * input layouts, input connection types, automation degrees, section relations, mounting types, IP
 * ratings, materials, panel types and rated currents. The class derives from
 * DropCreateDatabaseAlways, so the database it fills is dropped and recreated each time the
 * initializer runs. Some rows are queued straight into their sets, while others are first held in
 * locals and queued near the end. Nothing reaches the database until the single SaveChanges call
 * at the end of the method.
 */
using System.Collections.Generic;
using NkuSelector.Context;
using NkuSelector.Model;
using System.Data.Entity;
using NkuSelector.Helper;

namespace NkuSelector.Context.Initializer
{
    internal partial class NkuDbInitializer : DropCreateDatabaseAlways<NkuContext>
    {

         /// <summary>
         /// Queues every lookup row on the given context and then commits them together. The only
         /// input is the context.
         /// </summary>
         private static void CreateCommonData(NkuContext context)
        {
            // The input-layout entities are kept in locals rather than built inline, and are only
            // added to InputsNumbers further down. Each one is identified by its Name, with
            // Description holding the display text.
            var oneInput = new InputsNumber
            {
                Name = "One",
                Description = "Один ввод"
            };
            var twoInputs = new InputsNumber
            {
                Name = "Two",
                Description = "Два ввода"
            };
            var twoCrossSwitchers = new InputsNumber
            {
                Name = "TwoCrossSwitchers",
                Description = "Два ввода с перекрестным резервированием"
            };
            var twoInputsWithSwitcher = new InputsNumber
            {
                Name = "TwoWithSwitcher",
                Description = "Два ввода c переключателем"
            };
            var twoInputsWithAutomatedSwitcher = new InputsNumber
            {
                Name = "TwoWithAutoFailOver",
                Description = "Два ввода c АВР"
            };
            // Connection types follow the same pattern: they are held in locals now and added one
            // at a time just before the save.
            var wireCon = new InputConnectionType
            {
                Name = "Wire",
                Description = "Подключение кабелем"
            };
            var busbarCon = new InputConnectionType
            {
                Name = "Busbar",
                Description = "Подключение шинопроводом"
            };
            // AutomationDegree names are the strings "1" to "3", not numbers. Each description
            // builds on the previous level, so the three values form an ordered scale.
            var automationDeg = new List<AutomationDegree>
            {
                new AutomationDegree
                {
                 Name = "1",
                 Description = "Технический учет"
                 },
                 new AutomationDegree
                 {
                 Name = "2",
                 Description = "Технический учет и контроль состояния"
                 },
                 new AutomationDegree
                 {
                 Name = "3",
                 Description = "Технический учет и контроль состояния и управление"
                 }
            };

            // Section relations are added inline because nothing else in this method refers to
            // them.
            context.SectionsRelations.AddRange(new List<SectionsRelation>{
               new SectionsRelation
               {
                   Name = "None",
                   Description = "Секционный выключатель отсутствует"
               },
                new SectionsRelation
               {
                   Name = "Neighbor",
                   Description = "Секционный выключатель подключен к соседней секции"
               },
                new SectionsRelation
               {
                   Name = "Remote",
                   Description = "Секционный выключатель подключен к удаленной секции"
               }
            });

            // The set property here is named MountingType, in the singular, unlike the plural
            // names of the other sets.
            context.MountingType.AddRange(new List<MountingType>{
               new MountingType
               {
                   Name = "FloorMounted",
                   Description = "Напольной установки"
               },
                new MountingType
               {
                   Name = "WallMounted",
                   Description = "Навесной"
               },
                new MountingType
               {
                   Name = "FlushMounted",
                   Description = "Встроеный щит"
               }
            });

            // Ip rows set only Name; no Description is given for them.
            context.Ips.AddRange(new List<Ip>{
               new Ip
               {
                   Name = "IP30"
               },
                new Ip
               {
                Name = "IP31"
               },
                new Ip
               {
                Name = "IP40"
               },
                new Ip
               {
                Name = "IP55"
               }
            });

            context.Materials.AddRange(new List<Material>{
               new Material
               {
                   Name = "Steel",
                   Description = "Сталь"
               },
                new Material
               {
                   Name = "Plastic",
                   Description = "Пластик"
               }
            });

            context.PanelTypes.AddRange(new PanelType[]{
               new PanelType
               {
                   Name = "MainPanel",
                   Description = "ГРЩ"
               },
                new PanelType
               {
                   Name = "EndDistributionPanel",
                   Description = "ПР (распределительные панели)"
               },
                   new PanelType
               {
                   Name = "InletDistributionPanel",
                   Description = "ВРУ"
               },
            });

            // Each Current pairs a numeric Value with a Designation taken from the CurrentsHelper
            // constant that matches it, for example 63 with Current63AmpsName. Values run in
            // ascending order from 63 to 3200, eleven entries in all. Adding a rating means adding
            // both the number and its matching helper constant.
            context.Currents.AddRange(new Current[]{
               new Current
               {

                Value = 63,
                Designation = CurrentsHelper.Current63AmpsName
               },
                new Current
               {

                Value = 125,
                Designation = CurrentsHelper.
                Current125AmpsName
               },
                new Current
               {

                Value = 250,
                Designation = CurrentsHelper.Current250AmpsName
               },
                new Current
               {

                Value = 630,
                Designation = CurrentsHelper.Current630AmpsName
               },
                new Current
               {

                Value = 800,
                Designation = CurrentsHelper.Current800AmpsName
               },
                new Current
               {

                Value = 1000,
                Designation = CurrentsHelper.Current1000AmpsName
               },
                new Current
               {

                Value = 1250,
                Designation = CurrentsHelper.Current1250AmpsName
               },
                new Current
               {

                Value = 1600,
                Designation = CurrentsHelper.Current1600AmpsName
               },
                new Current
               {

                Value = 2000,
                Designation = CurrentsHelper.Current2000AmpsName
               },
                new Current
               {

                Value = 2500,
                Designation = CurrentsHelper.Current2500AmpsName
               },
                new Current
               {

                Value = 3200,
                Designation = CurrentsHelper.Current3200AmpsName
               },
            });

            // The automation degrees built above are queued only at this point. Before this line
            // they were plain objects that the context did not track.
            context.AutomationDegrees.AddRange(automationDeg);

            // The array order here differs from the order the locals were declared in, with
            // twoCrossSwitchers placed last.
            context.InputsNumbers.AddRange(new[] { oneInput,
                                                  twoInputs,
                                                  twoInputsWithSwitcher,
                                                  twoInputsWithAutomatedSwitcher,
                                                  twoCrossSwitchers});

            // The two connection types are queued individually with Add rather than with AddRange.
            context.InputConnectionTypes.Add(wireCon);
            context.InputConnectionTypes.Add(busbarCon);

            // One call persists every row queued above. In EF6, SaveChanges runs inside a
            // transaction, so a failure leaves none of these rows saved.
            context.SaveChanges();
        }
       
    }
}
