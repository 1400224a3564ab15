/*
 * Lazily builds and caches one SharedParameterDefinition for ADSK_Family_Version, pairing its GUID
 * from AdskCommonOptionalGuids with the text group. The first read creates it, and every later
 * read returns that same object.
 */
using DraneDex.Resources.Common.Revit.SharedParameters;
using System;
using Autodesk.Revit.DB;
using ADSK = DraneDex.Resources.Common.Revit.SharedParameters.AdskCommonOptionalGuids;

namespace DraneDex.Helpers.Revit.SharedParameters
{
	public class AdskCommonOptional
	{
		#region SharedParameters        
        
		private static SharedParameterDefinition _adsk_Family_Version;
		public static SharedParameterDefinition ADSK_Family_Version
		{
			get
			{
				if (_adsk_Family_Version == null)
				{
					_adsk_Family_Version = new SharedParameterDefinition
                    {
                        Guid = new Guid(ADSK.ADSK_Family_Version),
                        BuiltInParameterGroup = BuiltInParameterGroup.PG_TEXT
                    };
				}
				return _adsk_Family_Version;
			}
		}
		#endregion
	}
}
