using System;
using System.Collections.Generic;
using System.Resources;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData
{
    /// <summary>
    /// Класс данных об устройстве
    /// </summary>
    public abstract class AbstractProductData
    {
        /// <summary>
        /// Runs before any subclass constructor body, so the Id and resources exist before a
        /// subclass adds its compatible types.
        /// </summary>
        protected AbstractProductData(DeviceType deviceType)
        {
            DeviceType = deviceType;
            // Resources are looked up by the concrete subclass's full type name, so each model
            // class needs its own embedded resource set.
            ResourceManager = new ResourceManager(GetType());
            // The "Id" resource is required, or parsing throws. For example, type value 5 and Id
            // "12" give 1005012. Values over 999 widen the code past seven digits.
            Id = GetProductModelId(DeviceType, ResourceManager?.GetString("Id"));
            // Starts empty. Subclass constructors fill it after this base constructor returns.
            CompatibleTypes = new List<Type>();
        }

        #region [Свойства]

        /// <summary>
        /// Идентификационный код модели
        /// 1xxxyyy, 
        /// 1 - константа, 
        /// xxx - код типа устройства, 
        /// yyy - id модели устройства
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Тип устройства
        /// </summary>
        public DeviceType DeviceType { get; }

        /// <summary>
        /// Resource Manager конкретной модели устройства
        /// </summary>
        public ResourceManager ResourceManager { get; }

        /// <summary>
        /// Производитель
        /// </summary>
        public Manufacturer Manufacturer { get; set; }

        /// <summary>
        /// Список совместимых устройств
        /// </summary>
        public List<Type> CompatibleTypes { get; }
        
        /// <summary>
        /// RFA-модель устройства
        /// <remarks>
        /// NullReferenceException - В случае отсутствия модели
        /// </remarks>
        /// </summary>
        public byte[] DataFile => ResourceManager.GetObject(GetType().Name) as byte[] ??
                                  throw new NullReferenceException($"Object Type Name: {GetType().Name}");
        
        #endregion

        #region [Методы]

        /// <summary>
        /// Сгенерировать код модели
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <param name="modelId">Id модели устройства</param>
        /// <returns>Код модели</returns>
        public static int GetProductModelId(DeviceType deviceType, string modelId) => int.Parse($"{1:D}{(int) deviceType:D3}{int.Parse(modelId):D3}");

        #endregion
    }
}
