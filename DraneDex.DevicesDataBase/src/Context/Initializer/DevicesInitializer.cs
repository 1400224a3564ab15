/*
 * Seeds a freshly rebuilt device database. Because the initializer derives from Entity Framework's
 * DropCreateDatabaseAlways, the database is dropped and recreated each time the context is
 * initialised, and then Seed runs. Lookup values such as poles, curves, contact sets and materials
 * are written and saved first. Each product family then builds a list of product-data objects and
 * passes it through CreateProductModels, which assigns a manufacturer, remembers any product that
 * lists compatible types, and converts the product into a stored model. Once every family is in,
 * the remembered products are linked to the models of their compatible types, so that step must
 * run last.
 */
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using DraneDex.DevicesData;
using DraneDex.DevicesData.AuxiliaryDevices;
using DraneDex.DevicesData.Cables;
using DraneDex.DevicesData.CircuitBreakers;
using DraneDex.DevicesData.Contactors;
using DraneDex.DevicesData.CurrentTransformers;
using DraneDex.DevicesData.EnergyMeters;
using DraneDex.DevicesData.PowerTags;
using DraneDex.DevicesData.SwitchDisconnector;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Devices;

namespace DraneDex.DevicesDataBase.Context.Initializer
{
    /// <summary>
    /// Only what Seed writes exists after initialisation, since the base class discards all earlier
    /// data.
    /// </summary>
    public class DevicesInitializer : DropCreateDatabaseAlways<SytaDorDevicesContext>
    {
        /// <summary>
        /// Products with a non-empty CompatibleTypes, gathered while families are converted and
        /// consumed by AddAllCompatibleProductModels. They are later matched to stored models
        /// through their Id.
        /// </summary>
        private System.Collections.Generic.List<AbstractProductData> _productsDataWithCompatible;

        /// <summary>
        /// The order is required: lookup rows are saved before products, and compatibility links
        /// wait until every family exists, because a compatible type may belong to any family,
        /// including one created later.
        /// </summary>
        protected override void Seed(SytaDorDevicesContext context)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // Recreated on each Seed, so a second run on the same initializer starts with an empty
            // list and does not add links twice.
            _productsDataWithCompatible = new System.Collections.Generic.List<AbstractProductData>();

            CreateProperties(context);

            CreateActi9(context);
            CreateComPact(context);
            CreatePowerLogic(context);
            CreateCables(context);

            AddAllCompatibleProductModels(context);

            // Persists any changes still pending after the compatibility phase before the timing
            // is printed.
            context.SaveChanges();
            base.Seed(context);

            stopWatch.Stop();
            Console.WriteLine(new string('=', 80));
            Console.WriteLine();
            // Elapsed time prints as minutes, seconds and ten-thousandths; for example, 65.25
            // seconds prints "DONE (01:05.2500)". The backslashes escape the separators in the
            // custom TimeSpan format.
            Console.WriteLine($"DONE ({stopWatch.Elapsed:mm\\:ss\\.ffff})");
        }

        /// <summary>
        /// Saves once at the end, so every lookup row is in the database before any product is
        /// created.
        /// </summary>
        private static void CreateProperties(SytaDorDevicesContext context)
        {
            CreateAuxiliaryDeviceTypes(context);
            CreateBreakingCapacityCodes(context);
            CreateContacts(context);
            CreateCurves(context);
            CreateEarthLeakageProtectionClass(context);
            CreateMaterials(context);
            CreateMountingLocations(context);
            CreatePoles(context);

            context.SaveChanges();
        }

        private static void CreateAuxiliaryDeviceTypes(SytaDorDevicesContext context)
        {
            // Names come from nameof on the type's own members, so the stored text is the member
            // name itself, such as "MN". Combined kinds like "MX+OF" have no matching member and
            // are written as literals.
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = nameof(AuxiliaryDeviceType.MN)});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = nameof(AuxiliaryDeviceType.MSU)});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = nameof(AuxiliaryDeviceType.MX)});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = "MX+OF"});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = nameof(AuxiliaryDeviceType.OF)});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = "OF+OF"});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = "OF+SD"});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = "OF+SD24"});
            context.AuxiliaryDeviceTypes.Add(new AuxiliaryDeviceType {Name = nameof(AuxiliaryDeviceType.SD)});
        }

        private static void CreateBreakingCapacityCodes(SytaDorDevicesContext context)
        {
            // Each stored name is taken with nameof from a member of
            // SeCompactBreakingCapacityCode, so renaming a member changes the seeded text.
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.B)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.F)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.H)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.L)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.N)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.R)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.S)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.HB1)});
            context.BreakingCapacityCodes.Add(new SeCompactBreakingCapacityCode {Name = nameof(SeCompactBreakingCapacityCode.HB2)});
        }

        private static void CreateContacts(SytaDorDevicesContext context)
        {
            // Contact sets are stored as text labels combining counts of normally open (NO) and
            // normally closed (NC) contacts.
            context.Contacts.Add(new Contacts {Name = "1NO"});
            context.Contacts.Add(new Contacts {Name = "2NO"});
            context.Contacts.Add(new Contacts {Name = "3NO"});
            context.Contacts.Add(new Contacts {Name = "4NO"});
            context.Contacts.Add(new Contacts {Name = "1NC"});
            context.Contacts.Add(new Contacts {Name = "2NC"});
            context.Contacts.Add(new Contacts {Name = "3NC"});
            context.Contacts.Add(new Contacts {Name = "4NC"});
            context.Contacts.Add(new Contacts {Name = "1NO+1NC"});
            context.Contacts.Add(new Contacts {Name = "2NO+2NC"});
            context.Contacts.Add(new Contacts {Name = "3NO+1NC"});
            context.Contacts.Add(new Contacts {Name = "3NC+1NO"});
        }

        private static void CreateCurves(SytaDorDevicesContext context)
        {
            context.Curves.Add(new Curve {Name = nameof(Curve.A)});
            context.Curves.Add(new Curve {Name = nameof(Curve.B)});
            context.Curves.Add(new Curve {Name = nameof(Curve.C)});
            context.Curves.Add(new Curve {Name = nameof(Curve.D)});
            context.Curves.Add(new Curve {Name = nameof(Curve.K)});
            context.Curves.Add(new Curve {Name = nameof(Curve.MA)});
            context.Curves.Add(new Curve {Name = nameof(Curve.Z)});
        }

        private static void CreateEarthLeakageProtectionClass(SytaDorDevicesContext context)
        {
            // Three classes are seeded, each named with nameof from a member of
            // EarthLeakageProtectionClass.
            context.EarthLeakageProtectionClasses.Add(new EarthLeakageProtectionClass {Name = nameof(EarthLeakageProtectionClass.A)});
            context.EarthLeakageProtectionClasses.Add(new EarthLeakageProtectionClass {Name = nameof(EarthLeakageProtectionClass.AC)});
            context.EarthLeakageProtectionClasses.Add(new EarthLeakageProtectionClass {Name = nameof(EarthLeakageProtectionClass.Asi)});
        }

        private static void CreateMaterials(SytaDorDevicesContext context)
        {
            // Material receives its name through its constructor, not through an initializer.
            context.Materials.Add(new Material("Al"));
            context.Materials.Add(new Material("Cu"));
        }

        private static void CreateMountingLocations(SytaDorDevicesContext context)
        {
            context.MountingLocations.Add(new MountingLocation {Name = nameof(MountingLocation.Bottom)});
            context.MountingLocations.Add(new MountingLocation {Name = nameof(MountingLocation.Left)});
            context.MountingLocations.Add(new MountingLocation {Name = nameof(MountingLocation.Right)});
            context.MountingLocations.Add(new MountingLocation {Name = nameof(MountingLocation.Top)});
        }

        private static void CreatePoles(SytaDorDevicesContext context)
        {
            // Pole configurations are stored as plain labels. This code does not parse or check
            // them.
            context.Poles.Add(new Poles {Name = "1P"});
            context.Poles.Add(new Poles {Name = "2P"});
            context.Poles.Add(new Poles {Name = "3P"});
            context.Poles.Add(new Poles {Name = "4P"});
            context.Poles.Add(new Poles {Name = "1P1d"});
            context.Poles.Add(new Poles {Name = "2P1d"});
            context.Poles.Add(new Poles {Name = "2P2d"});
            context.Poles.Add(new Poles {Name = "3P3d"});
            context.Poles.Add(new Poles {Name = "4P3d"});
            context.Poles.Add(new Poles {Name = "4P3d+Nr"});
            context.Poles.Add(new Poles {Name = "4P3d+Ns"});
            context.Poles.Add(new Poles {Name = "4P4d"});
        }
        /// <summary>
        /// The groups are joined in a fixed order, auxiliaries first and switch disconnectors last,
        /// and converted as one list. Products are therefore processed and logged in that sequence.
        /// </summary>
        private void CreateActi9(SytaDorDevicesContext context)
        {
            // The using block disposes the logger when the group finishes, including when a
            // conversion throws.
            using (new ConsoleLogger("Acti9"))
            {
                var auxiliaryDevices = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_ARA_for_iC60(),
                    new SE_Acti9_iOF_iSD(),
                    new SE_Acti9_RCA(),
                };

                var circuitBreakers = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_C120(),
                    new SE_Acti9_iC60(),
                    new SE_Acti9_iDPN(),
                    new SE_Acti9_iDPN_Vigi(),
                    new SE_Acti9_iID(),
                    new SE_Acti9_iK60(),
                };

                var contactors = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_iCT()
                };

                var energyMeters = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_iEM3000()
                };

                var powerTags = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_PowerTag_Flex(),
                    new SE_Acti9_PowerTag_Monoconnect(),
                    new SE_Acti9_PowerTag_PhaseNeutral()
                };

                var switchDisconnector = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Acti9_iSW(),
                };

                var all = new System.Collections.Generic.List<AbstractProductData>();
                all.AddRange(auxiliaryDevices);
                all.AddRange(circuitBreakers);
                all.AddRange(contactors);
                all.AddRange(energyMeters);
                all.AddRange(powerTags);
                all.AddRange(switchDisconnector);

                CreateProductModels(context, all);
            }
        }

        /// <summary>
        /// Builds a list of one circuit-breaker type and one switch-disconnector type and converts
        /// them in the same way as the other families.
        /// </summary>
        private void CreateEasy9(SytaDorDevicesContext context)
        {
            using (new ConsoleLogger("Easy9"))
            {
                var circuitBreakers = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Easy9_MCB()
                };

                var switchDisconnector = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Easy9_SW()
                };

                var all = new System.Collections.Generic.List<AbstractProductData>();
                all.AddRange(circuitBreakers);
                all.AddRange(switchDisconnector);

                CreateProductModels(context, all);
            }
        }

        private void CreateComPact(SytaDorDevicesContext context)
        {
            using (new ConsoleLogger("ComPact"))
            {
                // The trip-unit product is listed before the NSX breaker, so it is converted
                // first.
                var circuitBreakers = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_Compact_TripUnit(),
                    new SE_ComPact_NSX(),
                };

                var switchDisconnector = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_ComPact_NSXm_NA(),
                    new SE_ComPact_NSX_NA(),
                };

                var powerTags = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_ComPact_PowerTag_NSX(),
                };

                var all = new System.Collections.Generic.List<AbstractProductData>();
                all.AddRange(circuitBreakers);
                all.AddRange(switchDisconnector);
                all.AddRange(powerTags);

                CreateProductModels(context, all);
            }
        }

        private void CreateMasterPact(SytaDorDevicesContext context)
        {
            using (new ConsoleLogger("ComPact"))
            {
                // Four circuit-breaker product types, fixed and drawout variants, are converted
                // together as a single list.
                var circuitBreakers = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_MasterPact_NT_Fixed(),
                    new SE_MasterPact_NT_Drawout(),
                    new SE_MasterPact_NW_Fixed(),
                    new SE_MasterPact_NW_Drawout(),
                };

                var all = new System.Collections.Generic.List<AbstractProductData>();
                all.AddRange(circuitBreakers);

                CreateProductModels(context, all);
            }
        }

        private void CreatePowerLogic(SytaDorDevicesContext context)
        {
            using (new ConsoleLogger("PowerLogic"))
            {
                // This family has a single category, yet it still goes through a combined list so
                // that it uses the same path as the others.
                var currentTransformers = new System.Collections.Generic.List<AbstractProductData>
                {
                    new SE_PowerLogic_CT()
                };
                
                var all = new System.Collections.Generic.List<AbstractProductData>();
                all.AddRange(currentTransformers);

                CreateProductModels(context, all);
            }
        }

        private void CreateCables(SytaDorDevicesContext context)
        {
            using (new ConsoleLogger("Cables"))
            {
                // Cables form one category, so the list is passed straight to CreateProductModels.
                var cables = new System.Collections.Generic.List<AbstractProductData>
                {
                    new Cable_ВВГнг_A_LS(),
                    new Cable_ВВГнг_A_FRLS(),
                };

                CreateProductModels(context, cables);
            }
        }

        private void AddAllCompatibleProductModels(SytaDorDevicesContext context)
        {
            // Each remembered product is processed in the order it was converted, and each
            // triggers its own SaveChanges.
            _productsDataWithCompatible
                .ForEach(n => AddCompatibleProductModels(context, n));
        }

        /// <summary>
        /// Finds the product's own model, then adds one link per compatible type. If any lookup
        /// fails, the thrown exception stops the seed.
        /// </summary>
        private static void AddCompatibleProductModels(SytaDorDevicesContext context, AbstractProductData productData)
        {
            var productModel = GetProductModel(context, productData);

            foreach (var type in productData.CompatibleTypes)
            {
                var compatibleProductModel = GetCompatibleProductModel(context, type);

                productModel.DbCompatibleProductModels.Add(compatibleProductModel);
            }
            context.SaveChanges();
        }

        /// <summary>
        /// Matches on Id, not on type, so productData.Id must equal the Id the stored model
        /// received. A miss throws and names the product's class.
        /// </summary>
        private static ProductModel GetProductModel(SytaDorDevicesContext context, AbstractProductData productData)
        {
            // FirstOrDefault on the DbSet runs a database query, so a model that was added but not
            // yet saved is not found.
            var productModel = context.ProductModels
                .FirstOrDefault(p => p.Id == productData.Id);

            if (productModel == null)
                throw new NullReferenceException($"ProductModel '{productData.GetType().Name}' not found in {nameof(SytaDorDevicesContext)}");

            return productModel;
        }

        private static ProductModel GetCompatibleProductModel(SytaDorDevicesContext context, Type type)
        {
            // Creates a throwaway instance only to read its Id. The first public constructor is
            // invoked with no arguments, so it must be parameterless and the type must derive from
            // AbstractProductData; otherwise the invoke fails or the cast yields null.
            var compatibleProductData = type.GetConstructors()[0].Invoke(null) as AbstractProductData;
                
            var productModel = context.ProductModels
                .FirstOrDefault(p => p.Id == compatibleProductData.Id);

            if (productModel == null)
                throw new NullReferenceException($"ProductModel '{type.Name}' not found in {nameof(SytaDorDevicesContext)}");

            return productModel;
        }

        /// <summary>
        /// For each product, the manufacturer is assigned before conversion, so the converter
        /// receives a product that already has it. Products are handled one at a time, in list
        /// order.
        /// </summary>
        private void CreateProductModels(SytaDorDevicesContext context, System.Collections.Generic.List<AbstractProductData> productsData)
        {
            productsData.ForEach(productData =>
            {
                // Runs for every product, even one whose manufacturer was already resolved for an
                // earlier product of the same family.
                SetManufacturers(context, productData);
                // Remembering happens before conversion, but the list is read only after all
                // families are done.
                AddProductDataWithCompatible(productData);
                AddProductModel(context, productData);
            });
        }

        private static void SetManufacturers(SytaDorDevicesContext context, AbstractProductData productData)
        {
            // Overwrites any manufacturer the product already carried with the stored entity.
            productData.Manufacturer = GetManufacturer(context, productData);
        }

        /// <summary>
        /// The manufacturer name is read from the product's resource strings under the key
        /// "Manufacturer". For example, the first product that yields a given name creates the row,
        /// and every later product with the same name finds that row on the first query.
        /// </summary>
        private static Manufacturer GetManufacturer(SytaDorDevicesContext context, AbstractProductData productData)
        {
            var manufacturerName = productData.ResourceManager.GetString("Manufacturer");

            var manufacturer = context.Manufacturers
                .FirstOrDefault(n => n.Name == manufacturerName);

            if (manufacturer != null)
                return manufacturer;

            // After the save, the requery returns the entity now stored in the database. Without
            // the save, the query would go to the database and miss the pending Add, and the
            // method would throw.
            CreateManufacturer(context, manufacturerName);
            return context.Manufacturers
                       .FirstOrDefault(n => n.Name == manufacturerName)
                   ?? throw new NullReferenceException($"'{manufacturerName}' not found in Manufacturers");
        }

        private static void CreateManufacturer(SytaDorDevicesContext context, string manufacturerName)
        {
            // One row per distinct name is expected, because this is reached only when the lookup
            // by name found nothing.
            context.Manufacturers.Add(new Manufacturer { Name = manufacturerName });
            // This SaveChanges also writes any other changes the context is tracking at that
            // moment, not only the new manufacturer.
            context.SaveChanges();
        }

        private void AddProductDataWithCompatible(AbstractProductData productData)
        {
            // Only products that list at least one compatible type are remembered. An empty
            // CompatibleTypes means the product gets no links.
            if (productData.CompatibleTypes.Any())
                _productsDataWithCompatible.Add(productData);
        }

        private static void AddProductModel(SytaDorDevicesContext context, AbstractProductData productData)
        {
            // The converter is scoped to a single product and is disposed as soon as
            // CreateProductModel returns or throws.
            using (var dataConverter = new ProductDataConverter(context, productData))
            {
                dataConverter.CreateProductModel();
            }
        }
    }
}
