/*
 * Caches family documents opened for editing, keyed by family id, so each family is opened only
 * once until Destroy closes all of them without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Comparers;

using DraneDex.ServicePrograms.Logger;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitData
{
	public class FamilyDocuments
	{
		/// <summary>
		/// Uses ElementIdComparer to order keys, since the dictionary needs a comparer for
		/// ElementId.
		/// </summary>
		private readonly SortedDictionary<ElementId, Document> _idFamilyDocuments;
		private static FamilyDocuments _instance;

		private FamilyDocuments() =>
			_idFamilyDocuments = new SortedDictionary<ElementId, Document>(new ElementIdComparer());

		private static FamilyDocuments Instance => _instance ?? (_instance = new FamilyDocuments());


		public static Document GetFamilyDocument(FamilyInstance familyInstance)
		{
			var family = familyInstance?.Symbol.Family;
			return family == null
				? null
				: GetFamilyDocument(family.Id) ?? CreateFamilyDocument(familyInstance);
		}

		public static Document GetFamilyDocument(ElementId familyId)
		{
			try
			{
				// Returns null when the family has not been opened yet.
				return Instance._idFamilyDocuments.TryGetValue(familyId, out var document) ? document : null;
			}
			catch (Exception exception)
			{
				Logger.Error($"family: {familyId}\n{exception}");
				return null;
			}
		}

		private static Document CreateFamilyDocument(FamilyInstance familyInstance)
		{
			var family = familyInstance?.Symbol.Family;
			if (family == null) return null;

			try
			{
				var id = family.Id;
				// In-place and non-editable families return null and are never cached, so each
				// later request checks them again.
				if (Instance._idFamilyDocuments.ContainsKey(id) || family.IsInPlace || !family.IsEditable) return null;

				var document = familyInstance.Document?.EditFamily(family);
				Instance._idFamilyDocuments.Add(id, document);
				return document;
			}
			catch
			{
				Logger.Error($"family: {family.Name}");
				throw;
			}
		}

		public static void Destroy()
		{
			// Documents that are no longer valid are skipped. Changes are discarded, and the cache
			// is rebuilt on its next use.
			foreach (var document in Instance._idFamilyDocuments.Values.Where(n => n.IsValidObject))
				document.Close(false);
			_instance = null;
		}
	}
}
