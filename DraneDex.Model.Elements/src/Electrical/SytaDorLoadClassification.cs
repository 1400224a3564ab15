/*
 * Represents a load classification element that owns a demand factor, optional settings, and lists
 * of the circuits, electrical elements and family names assigned to it. It can be built from raw
 * values or copied from a template, and Clone produces a copy through ElectricalElementCreator.
 * Every copy gets cloned settings but new empty member lists, so membership is never carried over.
 * Equality and hashing depend only on Id.
 */
using System;
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Electrical
{
    public class SytaDorLoadClassification : Common.Element, ILoadClassification
    {
        #region Private Fields

        private IDemandFactor _demandFactor;

        #endregion Private Fields

        #region Constructors

        public SytaDorLoadClassification(int id, string name, IDemandFactor demandFactor)
            : base(id, name)
        {
            DemandFactor = demandFactor;
            ElectricalCircuits = new List<IElectricalCircuit>();
            ElectricalElements = new List<IElectricalElement>();
            FamilyNames = new List<string>();
            // Settings are created only when a devices manager exists. Otherwise
            // LoadClassificationSettings stays null, and Clone(int) skips copying it.
            if (ElementsController.SytaDorController.InstanceDevicesManager != null)
                LoadClassificationSettings = new LoadClassificationSettings(this);
        }

        public SytaDorLoadClassification(ILoadClassification loadClassificationTemplate)
            : base(loadClassificationTemplate.Id, loadClassificationTemplate.Name)
        {
            DemandFactor = loadClassificationTemplate.DemandFactor;
            // The template's settings must implement ICloneable and clone to a
            // LoadClassificationSettings. Null settings or a settings object of another type
            // throws here.
            LoadClassificationSettings = (LoadClassificationSettings)((ICloneable)loadClassificationTemplate.LoadClassificationSettings).Clone();

            // The copy starts with empty lists rather than sharing the template's lists.
            ElectricalCircuits = new List<IElectricalCircuit>();
            ElectricalElements = new List<IElectricalElement>();
            FamilyNames = new List<string>();
        }

        #endregion Constructors

        #region Public Properties

        public ILoadClassificationSettings LoadClassificationSettings { get; set; }

        #endregion Public Properties


        #region Clone

        #region Public Methods

        public object Clone()
        {
            // The copy keeps the same Id, so it compares Equal to this instance and has the same
            // hash code.
            return Clone(Id);
        }

        public object Clone(int newId)
        {
            var newLoadClassification = ElectricalElementCreator.CreateLoadClassification(newId, Name, DemandFactor);
            if (LoadClassificationSettings != null)
                newLoadClassification.LoadClassificationSettings = (ILoadClassificationSettings)(LoadClassificationSettings)((ICloneable)LoadClassificationSettings).Clone();

            // Lists are reset so that the clone does not share or copy the original's members.
            newLoadClassification.ElectricalCircuits = new List<IElectricalCircuit>();
            newLoadClassification.ElectricalElements = new List<IElectricalElement>();
            newLoadClassification.FamilyNames = new List<string>();
            return newLoadClassification;
        }

        #endregion Public Methods

        #endregion Clone

        #region ILoadClassification Members

        /// <summary>
        /// This writes this instance into each element's PowerElectrical.LoadClassification,
        /// pointing the members back at this classification.
        /// </summary>
        public void RefreshElements()
        {
            foreach (var el in ElectricalElements)
                el.PowerElectrical.LoadClassification = this;
        }

        public IDemandFactor DemandFactor
        {
            get => _demandFactor;
            set
            {
                // The static object.Equals treats two nulls as equal, so no notification is raised
                // when the value does not actually change.
                if (Equals(_demandFactor, value))
                    return;
                _demandFactor = value;
                OnPropertyChanged(nameof(DemandFactor));
            }
        }

        public List<IElectricalCircuit> ElectricalCircuits { get; set; }

        public List<IElectricalElement> ElectricalElements { get; set; }

        public List<string> FamilyNames { get; set; }

        #endregion ILoadClassification Members

        public override string ToString()
        {
            // For example, Id 3 and Name "Lighting" give "[3] Lighting - DemandFactor: " followed
            // by the demand factor's own ToString text.
            return $"[{Id}] {Name} - DemandFactor: {DemandFactor}";
        }

        #region Equals

        protected bool Equals(ILoadClassification other)
        {
            // Only Ids are compared. A null argument throws, but Equals(object) filters out null
            // before calling this.
            return other.Id == Id;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The runtime types must match exactly, so an instance of a derived type with the same
            // Id is not equal.
            if (obj.GetType() != GetType())
                return false;
            return Equals((ILoadClassification)obj);
        }

        public override int GetHashCode()
        {
            // Returning the Id keeps the hash code consistent with the Id-only equality.
            return Id;
        }

        #endregion Equals
    }
}
