/*
 * Supplies one cached SharedParameterDefinition per listed ADSK parameter, each pairing a GUID
 * from the AdskCommonObligatoryGuids constants with the Revit text parameter group. Every static
 * property uses the same lazy pattern. On the first read it finds its private backing field null,
 * builds the definition, stores it and returns it, and later reads return that stored object. No
 * property depends on another, so they can be read in any order, and only the ones actually read
 * are ever built. The instances are static and handed out by reference, so every caller in the
 * process shares them.
 */
using DraneDex.Resources.Common.Revit.SharedParameters;
using System;
using Autodesk.Revit.DB;
using ADSK = DraneDex.Resources.Common.Revit.SharedParameters.AdskCommonObligatoryGuids;

namespace DraneDex.Helpers.Revit.SharedParameters
{
	/// <summary>
	/// Has only static members, so callers reach the definitions through the class name and nothing
	/// is stored per instance.
	/// </summary>
	public class AdskCommonObligatory
	{
		#region SharedParameters        
        
		/// <summary>
		/// Backing field for ADSK_Count; it is null until the property is first read, and no code
		/// here sets it back to null.
		/// </summary>
		private static SharedParameterDefinition _adsk_Count;
		/// <summary>
		/// Public entry point for the count definition, which the getter below builds lazily.
		/// </summary>
		public static SharedParameterDefinition ADSK_Count
		{
			get
			{
				// This null test makes the build happen once. The first read finds null and
				// creates the object; the second finds it set and goes straight to the return, so
				// both reads get the same reference.
				if (_adsk_Count == null)
				{
					// The field is assigned only after the whole initializer completes. If the
					// GUID constant cannot be converted, the Guid constructor throws first, the
					// field stays null, and the next read tries and throws again.
					_adsk_Count = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Count),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				// Returns the stored reference itself, so every caller shares one object rather
				// than a copy.
				return _adsk_Count;
			}
		}
        
		private static SharedParameterDefinition _adsk_Designation;
		public static SharedParameterDefinition ADSK_Designation
		{
			get
			{
				if (_adsk_Designation == null)
				{
					// Pairs its own GUID constant with the text group; only the constant differs
					// from ADSK_Count.
					_adsk_Designation = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Designation),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Designation;
			}
		}
        
		private static SharedParameterDefinition _adsk_Fire_Resistance_Limit;
		public static SharedParameterDefinition ADSK_Fire_Resistance_Limit
		{
			get
			{
				if (_adsk_Fire_Resistance_Limit == null)
				{
					// The GUID conversion runs only on the first read, so after that the getter
					// costs just the null check.
					_adsk_Fire_Resistance_Limit = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Fire_Resistance_Limit),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Fire_Resistance_Limit;
			}
		}
        
		private static SharedParameterDefinition _adsk_Floor;
		public static SharedParameterDefinition ADSK_Floor
		{
			get
			{
				if (_adsk_Floor == null)
				{
					// Built from the floor constant under the ADSK alias, which in this file means
					// AdskCommonObligatoryGuids.
					_adsk_Floor = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Floor),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Floor;
			}
		}
        
		private static SharedParameterDefinition _adsk_Manufacturer;
		public static SharedParameterDefinition ADSK_Manufacturer
		{
			get
			{
				if (_adsk_Manufacturer == null)
				{
					// Reading this property never builds any of the other definitions, because
					// each backing field is filled independently.
					_adsk_Manufacturer = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Manufacturer),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Manufacturer;
			}
		}
        
		private static SharedParameterDefinition _adsk_Mark;
		public static SharedParameterDefinition ADSK_Mark
		{
			get
			{
				if (_adsk_Mark == null)
				{
					// Same lazy build as above; a throw during the initializer leaves the mark
					// field null.
					_adsk_Mark = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Mark),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Mark;
			}
		}
        
		private static SharedParameterDefinition _adsk_Mass;
		public static SharedParameterDefinition ADSK_Mass
		{
			get
			{
				if (_adsk_Mass == null)
				{
					// Paired with the text group like the rest of this class, with its own GUID
					// constant.
					_adsk_Mass = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Mass),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Mass;
			}
		}
        
		private static SharedParameterDefinition _adsk_Mass_Text;
		public static SharedParameterDefinition ADSK_Mass_Text
		{
			get
			{
				if (_adsk_Mass_Text == null)
				{
					// Built from its own constant, ADSK_Mass_Text, so it is a separate definition
					// from ADSK_Mass even though both use the text group.
					_adsk_Mass_Text = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Mass_Text),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Mass_Text;
			}
		}
        
		private static SharedParameterDefinition _adsk_Material_Designation;
		public static SharedParameterDefinition ADSK_Material_Designation
		{
			get
			{
				if (_adsk_Material_Designation == null)
				{
					// The created object stays in its static field for the rest of the process.
					_adsk_Material_Designation = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Material_Designation),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Material_Designation;
			}
		}
        
		private static SharedParameterDefinition _adsk_Material_Name;
		public static SharedParameterDefinition ADSK_Material_Name
		{
			get
			{
				if (_adsk_Material_Name == null)
				{
					// First access builds and stores the material name definition, and later
					// accesses return it as it is.
					_adsk_Material_Name = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Material_Name),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Material_Name;
			}
		}
        
		private static SharedParameterDefinition _adsk_Name;
		public static SharedParameterDefinition ADSK_Name
		{
			get
			{
				if (_adsk_Name == null)
				{
					// The name definition is created once and then reused, and nothing here clears
					// it.
					_adsk_Name = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Name),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Name;
			}
		}
        
		private static SharedParameterDefinition _adsk_Name_Short;
		public static SharedParameterDefinition ADSK_Name_Short
		{
			get
			{
				if (_adsk_Name_Short == null)
				{
					// Has its own GUID constant, separate from ADSK_Name, and its own cached
					// instance.
					_adsk_Name_Short = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Name_Short),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Name_Short;
			}
		}
        
		private static SharedParameterDefinition _adsk_Note;
		public static SharedParameterDefinition ADSK_Note
		{
			get
			{
				if (_adsk_Note == null)
				{
					// Built on first read with the text group and kept for later reads.
					_adsk_Note = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Note),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Note;
			}
		}
        
		private static SharedParameterDefinition _adsk_PartNr;
		public static SharedParameterDefinition ADSK_PartNr
		{
			get
			{
				if (_adsk_PartNr == null)
				{
					// As elsewhere, a failed GUID conversion leaves the field null, so the next
					// read retries.
					_adsk_PartNr = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_PartNr),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_PartNr;
			}
		}
        
		private static SharedParameterDefinition _adsk_Position;
		public static SharedParameterDefinition ADSK_Position
		{
			get
			{
				if (_adsk_Position == null)
				{
					// Follows the same rule: create once, then return the same object.
					_adsk_Position = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Position),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Position;
			}
		}
        
		private static SharedParameterDefinition _adsk_Unit;
		public static SharedParameterDefinition ADSK_Unit
		{
			get
			{
				if (_adsk_Unit == null)
				{
					// Paired with the text group like all other definitions in this class.
					_adsk_Unit = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Unit),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Unit;
			}
		}
        
		private static SharedParameterDefinition _adsk_URL_Device_Page;
		public static SharedParameterDefinition ADSK_URL_Device_Page
		{
			get
			{
				if (_adsk_URL_Device_Page == null)
				{
					// Holds only a GUID and a group, so no parameter value is stored in this
					// definition.
					_adsk_URL_Device_Page = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_URL_Device_Page),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_URL_Device_Page;
			}
		}
        
		private static SharedParameterDefinition _adsk_URL_Manual;
		public static SharedParameterDefinition ADSK_URL_Manual
		{
			get
			{
				if (_adsk_URL_Manual == null)
				{
					// Same pattern for ADSK_URL_Manual: one GUID, the text group and one cached
					// object.
					_adsk_URL_Manual = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_URL_Manual),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_URL_Manual;
			}
		}
        
		private static SharedParameterDefinition _adsk_Zone;
		public static SharedParameterDefinition ADSK_Zone
		{
			get
			{
				if (_adsk_Zone == null)
				{
					// Last definition in the class. Adding another means a new backing field plus
					// a getter that repeats this null check.
					_adsk_Zone = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Zone),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Zone;
			}
		}
		#endregion
	}
}
