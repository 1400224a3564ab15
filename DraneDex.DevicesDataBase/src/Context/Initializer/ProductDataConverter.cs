/*
 * Builds one ProductModel with its products, devices and localizations from an AbstractProductData
 * source and saves it through the devices context. The constructor writes the source's spreadsheet
 * bytes to a temp file and opens it as a workbook. CreateProductModel reads model-level values
 * from the source's ResourceManager, turns each row of the "Data" sheet into a Record, and pairs
 * each Record with a Product and a Device chosen by the model's ProductClassName. Dispose closes
 * the workbook and deletes the temp file, so it belongs after CreateProductModel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using DraneDex.DevicesData;
using DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.Localizations;
using DraneDex.ServicePrograms.Logger;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DraneDex.DevicesDataBase.Context.Initializer
{
    public class ProductDataConverter : IDisposable
    {
        /// <summary>
        /// The file name is fixed inside the temp folder, so every instance writes to and deletes
        /// the same path.
        /// </summary>
        private readonly string _tempDataPath = Path.Combine(Path.GetTempPath(), "DeviceData.xlsx");
        private const string DataSheetName = "Data";
        private readonly SytaDorDevicesContext _devicesContext;
        private readonly AbstractProductData _productData;
        private IWorkbook _workbook;
        private ResourceManager ResourceManager => _productData.ResourceManager;
        /// <summary>
        /// Filled by GetRecords with one Record per non-null data row, each keyed by the header-row
        /// column names.
        /// </summary>
        private List<Record> _records;

        public ProductDataConverter(SytaDorDevicesContext context, AbstractProductData productData)
        {
            Logger.IsWriteToConsole = true;
            _devicesContext = context;
            _productData = productData;
            // The workbook is opened here and stays open until Dispose closes it.
            CreateWorkbook();
        }

        private void CreateWorkbook()
        {
            // Any existing file at the path is overwritten; if the file is absent after writing,
            // _workbook stays null.
            File.WriteAllBytes(_tempDataPath, _productData.DataFile);
            if (File.Exists(_tempDataPath))
                _workbook = new XSSFWorkbook(_tempDataPath);
        }

        public void CreateProductModel()
        {
            // The "Id" resource must be present, otherwise a NullReferenceException stops the
            // build before anything is added.
            var productModelId = ResourceManager.GetString("Id") ??
                                 throw new NullReferenceException("Id");

            // Name and Range are looked up for the current culture, and PlacementWeight is parsed
            // with it, falling back to "0" when the resource is missing; the model's Id comes from
            // the product data, not from resources.
            var productModel = new ProductModel
            {
                Id = _productData.Id,
                Name = ResourceManager.GetString("Name", CultureInfo.CurrentCulture),
                Range = ResourceManager.GetString("Range", CultureInfo.CurrentCulture),
                ProductClassName = ResourceManager.GetString("ProductClassName"),
                PlacementWeight = int.Parse(ResourceManager.GetString("PlacementWeight") ?? "0", CultureInfo.CurrentCulture),
                DbManufacturer = _productData.Manufacturer,
                Image = ImageToByte((Image)ResourceManager.GetObject("Image")),
                DbDevices = new List<Device>(),
                DbProducts = new List<Product>(),
                DbCompatibleProductModels = new List<ProductModel>()
            };
            Console.WriteLine(@"	 new ProductModel: " + productModel.Name);

            // Model localizations and all products and devices are attached in memory first, so
            // the single SaveChanges below persists the whole graph together.
            AddLocalizationProperties(productModel);
            AddProducts(productModel);

            _devicesContext.ProductModels.Add(productModel);
            _devicesContext.SaveChanges();
        }

        /// <summary>
        /// Serializes the Image into a byte array through System.Drawing's ImageConverter.
        /// </summary>
        private static byte[] ImageToByte(Image img)
        {
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        private void AddProducts(ProductModel productModel)
        {
            GetRecords();
            // Indexes are 1-based in sheet row order: the first record gets Index 1 and the third
            // gets Index 3.
            var itemIndex = 1;
            foreach (var record in _records)
            {
                var product = CreateProduct(record, itemIndex++);
                // Each record yields its own device, and the product is linked to that device
                // before both are added to the model.
                var device = CreateDevice(productModel, record);
                product.DbDevice = device;

                AddLocalizationProperties(product, record);
                productModel.DbDevices.Add(device);
                productModel.DbProducts.Add(product);
            }
        }

        private Product CreateProduct(Record record, int index)
        {
            return new Product
            {
                Index = index,
                Type = record.GetValueAsString("Type"),
                PartNr = record.GetValueAsString("PartNr"),
                Depth = record.GetValueAsDouble("Depth"),
                Height = record.GetValueAsDouble("Height"),
                Width = record.GetValueAsDouble("Width"),
                Weight = record.GetValueAsDouble("Weight"),
            };
        }

        /// <summary>
        /// Picks a device creator by ProductClassName, building a new creator for every record.
        /// PowerCable also receives the model-level "Material" resource, and TripUnitCircuitBreaker
        /// is further split by Range into "ComPact" or "MasterPact". Any other class name or range
        /// throws ArgumentOutOfRangeException carrying the unmatched value.
        /// </summary>
        private Device CreateDevice(ProductModel productModel, Record record)
        {
            switch (productModel.ProductClassName)
            {
                case "AuxiliaryContact":
                    return new AuxiliaryContactCreator(_devicesContext).Create(record);
                case "Contactor":
                    return new ContactorCreator(_devicesContext).Create(record);
                case "CurrentTransformer":
                    return new CurrentTransformerCreator(_devicesContext).Create(record);
                case "CurveCircuitBreaker":
                    return new CurveCircuitBreakerCreator(_devicesContext).Create(record);
                case "EnergyMeter":
                    return new EnergyMeterCreator(_devicesContext).Create(record);
                case "PowerCable":
                    var material = ResourceManager.GetString("Material");
                    return new PowerCableCreator(_devicesContext).Create(record, material);
                case "PowerTag":
                    return new PowerTagCreator(_devicesContext).Create(record);
                case "RemoteControlDevice":
                    return new RemoteControlDeviceCreator(_devicesContext).Create(record);
                case "ResidualCurrentCircuitBreaker":
                    return new RccbCreator(_devicesContext).Create(record);
                case "ResidualCurrentBreakerOvercurrentProtection":
                    return new RcboCreator(_devicesContext).Create(record);
                case "SwitchDisconnector":
                    return new SwitchDisconnectorCreator(_devicesContext).Create(record);
                case "TripUnit":
                    return new TripUnitCreator(_devicesContext).Create(record);
                case "TripUnitCircuitBreaker":
                    switch (productModel.Range)
                    {
                        case "ComPact":
                            return new TripUnitCircuitBreakerComPactCreator(_devicesContext).Create(record);
                        case "MasterPact":
                            return new TripUnitCircuitBreakerMasterPactCreator(_devicesContext).Create(record);
                        default:
                            throw new ArgumentOutOfRangeException(nameof(productModel.Range), productModel.Range,
                                new ArgumentOutOfRangeException().Message);
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(productModel.ProductClassName), productModel.ProductClassName,
                        new ArgumentOutOfRangeException().Message);
            }
        }

        private void AddLocalizationProperties(ProductModel productModel)
        {
            productModel.Localizations = new List<ProductModelLocalization>();
            // Adds one model localization per tag in SytaDorCultures.LanguageTags.
            foreach (var languageTag in SytaDorCultures.LanguageTags)
            {
                AddProductModelLocalizationProperties(productModel, languageTag);
            }
        }

        private void AddProductModelLocalizationProperties(ProductModel productModel, string languageTag)
        {
            // Description and Unit are resolved for this tag's culture, and ResourceManager falls
            // back to neutral resources when that culture has no entry.
            var cultureInfo = CultureInfo.GetCultureInfo(languageTag);
            var localization = new ProductModelLocalization
            {
                LanguageTag = languageTag,
                Description = ResourceManager.GetString("Description", cultureInfo),
                Unit = ResourceManager.GetString("Unit", cultureInfo)
            };
            productModel.Localizations.Add(localization);
        }

        private static void AddLocalizationProperties(Product product, Record record)
        {
            product.Localizations = new List<ProductLocalization>();
            foreach (var languageTag in SytaDorCultures.LanguageTags)
            {
                AddProductLocalizationProperties(product, record, languageTag);
            }
        }

        private static void AddProductLocalizationProperties(Product product, Record record, string languageTag)
        {
            // For a tag X, the name is read from the column "Name_X". If building it throws, only
            // a warning is logged and that language is skipped, so a product can end up with fewer
            // localizations than there are tags.
            try
            {
                var localization = new ProductLocalization
                {
                    LanguageTag = languageTag,
                    Name = record.GetValueAsString("Name_" + languageTag),
                };
                product.Localizations.Add(localization);
            }
            catch (Exception e)
            {
                var message = string.Format("{0}: {1}", product.ProductModel, e.Message);
                Logger.Warn(message);
            }
        }

        private void GetRecords()
        {
            _records = new List<Record>();
            // NPOI returns null when no sheet has that name, and this is turned into an exception
            // naming the source file.
            var sheet = _workbook.GetSheet(DataSheetName);
            if (sheet == null)
                throw new NullReferenceException("ISheet 'Data' is not exist in source file '" + _tempDataPath + "'");

            // Row 0 is the header row; only its non-empty cells give column names, kept in their
            // sheet order.
            var columnNames = sheet.GetRow(0).Cells
                .Select(n => n.StringCellValue)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList();

            // LastRowNum is zero-based and inclusive, so the loop reads every data row below the
            // header.
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                // GetRow returns null for a row with no cells in the sheet; such a row is skipped.
                var row = sheet.GetRow(i);
                if (row == null)
                    continue;
                var record = new Record();
                // Cells are taken by position j, and a missing cell yields an empty string through
                // GetCellValue.
                for (var j = 0; j < columnNames.Count; j++)
                    record.AddValue(columnNames.ElementAt(j), GetCellValue(row.GetCell(j)));

                _records.Add(record);
            }
        }

        /// <summary>
        /// When cellType is given it overrides the cell's own type, which lets formula cells be
        /// re-read as their cached result.
        /// </summary>
        private static string GetCellValue(ICell cell, CellType cellType = CellType.Unknown)
        {
            if (cell == null)
                return string.Empty;

            switch (cellType != CellType.Unknown ? cellType : cell.CellType)
            {
                case CellType.Numeric:
                    // Numbers are formatted with the invariant culture, so 2.5 becomes "2.5"
                    // whatever the machine locale is.
                    return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                case CellType.String:
                    return cell.StringCellValue.Trim();
                case CellType.Boolean:
                    // Booleans become "1" or "0".
                    return cell.BooleanCellValue ? "1" : "0";
                case CellType.Formula:
                    // A formula such as =A1*2 with a cached numeric result of 4 goes back through
                    // the Numeric case and returns "4".
                    return GetCellValue(cell, cell.CachedFormulaResultType);
                default:
                    // Blank, error and any other cell types all produce an empty string.
                    return string.Empty;
            }
        }

        public void Dispose()
        {
            // The workbook is closed before the temp file is deleted.
            _workbook.Close();
            if (File.Exists(_tempDataPath))
                File.Delete(_tempDataPath);
        }
    }
}
