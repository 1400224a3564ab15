/*
 * Supplies cached SharedParameterDefinition objects for the size parameters, each pairing a GUID
 * from the AdskSizeGuids constants with the Revit geometry parameter group instead of the text
 * group. Each static property creates its definition on the first read, keeps it in a private
 * static field, and returns that same object on every later read. The properties are independent,
 * so reading one never builds another, and the order of reads does not matter.
 */
using DraneDex.Resources.Common.Revit.SharedParameters;
using System;
using Autodesk.Revit.DB;
using ADSK = DraneDex.Resources.Common.Revit.SharedParameters.AdskSizeGuids;

namespace DraneDex.Helpers.Revit.SharedParameters
{
	/// <summary>
	/// All members are static, so callers reach the definitions through the class name.
	/// </summary>
	public class AdskSise
	{
		#region SharedParameters        
        
		/// <summary>
		/// Stays null until ADSK_Size_Angle is first read, and after that holds the one shared
		/// instance.
		/// </summary>
		private static SharedParameterDefinition _adsk_Size_Angle;
		public static SharedParameterDefinition ADSK_Size_Angle
		{
			get
			{
				// On the first read the field is null, so a definition is built. Any later read
				// skips this block and returns the stored one.
				if (_adsk_Size_Angle == null)
				{
					// PG_GEOMETRY selects the Revit parameter group paired with this GUID.
					// Changing it changes only the group, not the GUID that identifies the
					// parameter.
					_adsk_Size_Angle = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Angle),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Angle;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Base_Thickness;
		public static SharedParameterDefinition ADSK_Size_Base_Thickness
		{
			get
			{
				if (_adsk_Size_Base_Thickness == null)
				{
					// A malformed GUID constant makes this constructor throw. The field then stays
					// null, and every later read tries and throws again.
					_adsk_Size_Base_Thickness = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Base_Thickness),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Base_Thickness;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Depth;
		public static SharedParameterDefinition ADSK_Size_Depth
		{
			get
			{
				if (_adsk_Size_Depth == null)
				{
					// Built on first read, then returned as the same shared object.
					_adsk_Size_Depth = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Depth),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Depth;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Diameter;
		public static SharedParameterDefinition ADSK_Size_Diameter
		{
			get
			{
				if (_adsk_Size_Diameter == null)
				{
					// Uses a different constant from ADSK_Size_Item_Diameter below, so the two are
					// distinct definitions.
					_adsk_Size_Diameter = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Diameter),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Diameter;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Element_Side_Thickness;
		public static SharedParameterDefinition ADSK_Size_Element_Side_Thickness
		{
			get
			{
				if (_adsk_Size_Element_Side_Thickness == null)
				{
					// Paired with the geometry group like every property in this class.
					_adsk_Size_Element_Side_Thickness = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Element_Side_Thickness),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Element_Side_Thickness;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Height;
		public static SharedParameterDefinition ADSK_Size_Height
		{
			get
			{
				if (_adsk_Size_Height == null)
				{
					// The GUID conversion happens only during this first build.
					_adsk_Size_Height = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Height),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Height;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Item_Diameter;
		public static SharedParameterDefinition ADSK_Size_Item_Diameter
		{
			get
			{
				if (_adsk_Size_Item_Diameter == null)
				{
					_adsk_Size_Item_Diameter = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Item_Diameter),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Item_Diameter;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Length;
		public static SharedParameterDefinition ADSK_Size_Length
		{
			get
			{
				if (_adsk_Size_Length == null)
				{
					// Created independently of the others, so reading it builds nothing else.
					_adsk_Size_Length = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Length),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Length;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Radius;
		public static SharedParameterDefinition ADSK_Size_Radius
		{
			get
			{
				if (_adsk_Size_Radius == null)
				{
					// Uses its own constant from AdskSizeGuids together with the geometry group.
					_adsk_Size_Radius = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Radius),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Radius;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Shelf_Thickness;
		public static SharedParameterDefinition ADSK_Size_Shelf_Thickness
		{
			get
			{
				if (_adsk_Size_Shelf_Thickness == null)
				{
					// Like the other thickness entries, keeps its own cached instance.
					_adsk_Size_Shelf_Thickness = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Shelf_Thickness),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Shelf_Thickness;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Thickness;
		public static SharedParameterDefinition ADSK_Size_Thickness
		{
			get
			{
				if (_adsk_Size_Thickness == null)
				{
					// Separate from the base, element side and shelf thickness definitions above,
					// each with its own constant.
					_adsk_Size_Thickness = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Thickness),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Thickness;
			}
		}
        
		private static SharedParameterDefinition _adsk_Size_Width;
		public static SharedParameterDefinition ADSK_Size_Width
		{
			get
			{
				if (_adsk_Size_Width == null)
				{
					// Last size definition. Once built, each read returns the same reference held
					// in the static field.
					_adsk_Size_Width = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Size_Width),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY
                    };
				}
				return _adsk_Size_Width;
			}
		}
		#endregion
	}
}
