/*
 * Keeps one shared controller that remembers the active Revit document, its version number and a
 * settings store for each document, and offers static helpers that run work inside transactions or
 * transaction groups, look up families and elements, and delete them. Assigning Document is the
 * entry point: it records the version, passes it to SytaDorController, and selects or creates that
 * document's SettingStorage. ExecuteTransaction reuses a transaction the caller already has open,
 * or else starts its own, optionally attaching a preprocessor that deletes warnings. Dispose
 * closes cached family documents and drops the shared instance, so the next access builds a fresh
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Comparers;
using DraneDex.Helpers.Revit.Settings;
using DraneDex.ServicePrograms.Logger;

#pragma warning disable CS0168

namespace DraneDex.RevitData
{
	/// <inheritdoc cref="IDisposable" />
	public partial class DocumentController : IDisposable
	{
		/// <summary>
		/// Static, so entries outlive Dispose; a document's storage is removed only by
		/// RemoveSettingStorage.
		/// </summary>
		private static readonly Dictionary<Document, SettingStorage> SettingStorages =
			new Dictionary<Document, SettingStorage>();

		private Document _document;
		private static DocumentController _instance;

		/// <summary>
		/// Built on first access and again after Dispose has cleared _instance.
		/// </summary>
		private static DocumentController Instance =>
			_instance ?? (_instance = new DocumentController());

		private string _revitVersion;

		#region Constructor

		private DocumentController() { }

		public static DocumentController Create(Document document)
		{
			// Every call before Dispose returns the same object; only the current document
			// changes.
			Document = document;

			return Instance;
		}

		#endregion

		#region Document

		public static Document Document
		{
			get => Instance._document;
			set
			{
				Instance._document = value;

				// A null document is still stored, but the version and settings of the previous
				// document stay in effect.
				if (value == null) return;

				Logger.Info($"DocumentController.Document.set({value?.Title})");

				// The version must be stored before RevitVersionAsInt is read on the next line.
				Instance._revitVersion = Instance._document.Application.VersionNumber;

				SytaDorController.SetRevitVersion(RevitVersionAsInt);

				SetSettingStorage(Document);
			}
		}

		private static void SetSettingStorage(Document document)
		{
			// Opening the same document again reuses its SettingStorage instead of making a new
			// one.
			if (SettingStorages.TryGetValue(document, out var settingStorage))
				SytaDorController.SettingStorage = settingStorage;
			else
			{
				var storage = new SettingStorage(document);

				SettingStorages.Add(document, storage);
				SytaDorController.SettingStorage = storage;
			}
		}

		public static void RemoveSettingStorage(Document document)
		{
			if (SettingStorages.ContainsKey(document))
				SettingStorages.Remove(document);
		}

		/// <summary>
		/// A new UIDocument wrapper is built on every read.
		/// </summary>
		public static UIDocument UIDocument => new UIDocument(Document);

		public static Autodesk.Revit.UI.Selection.Selection Selection => UIDocument.Selection;

		#endregion

		#region Revit Version

		public static string RevitVersion => Instance._revitVersion;

		public static int RevitVersionAsInt
		{
			get
			{
				// A version string such as "2022" gives 2022; any non-numeric string throws here.
				if (!int.TryParse(RevitVersion, out var revitVersion))
					throw new InvalidCastException("RevitVersion is not a Int32");

				return revitVersion;
			}
		}
		#endregion

		#region Transactions

		public static void ExecuteTransaction(Action action, string transactionName,
			bool? deleteAllWarnings = null) => ExecuteTransaction(Document, action, transactionName,
			deleteAllWarnings);

		public static void ExecuteTransaction(Document document, Action action, string transactionName,
			bool? deleteAllWarnings = null)
		{
			// When the document is already modifiable, the action joins the caller's transaction,
			// so transactionName and deleteAllWarnings are ignored and no separate undo step is
			// created.
			if (TransactionIsOpened(document)) action();
			else
			{
				using (var t = new Transaction(document, transactionName))
				{
					try
					{
						t.Start();

						// An explicit argument wins; null falls back to the shared
						// DeleteAllWarnings flag.
						SetDeleteAllWarnings(t, deleteAllWarnings ?? DeleteAllWarnings);

						action();

						t.Commit();
					}
					catch
					{
						// Any exception, including one from Commit, rolls back the changes and is
						// then rethrown to the caller.
						if (t.HasStarted()) t.RollBack();
						throw;
					}
				}
			}
		}

		public static void ExecuteTransactionGroup(Action action, string transactionGroupName)
			=> ExecuteTransactionGroup(Document, action, transactionGroupName);


		public static void ExecuteTransactionGroup(Document document, Action action, string transactionGroupName)
		{
			using (var t = new TransactionGroup(document, transactionGroupName))
			{
				try
				{
					t.Start();

					action();

					// Assimilate merges the transactions committed inside the action into one undo
					// step.
					t.Assimilate();
				}
				catch
				{
					if (t.HasStarted()) t.RollBack();
					throw;
				}
			}
		}

		public static bool DeleteAllWarnings
		{
			get => Instance._deleteAllWarnings;
			set => Instance._deleteAllWarnings = value;
		}

		/// <summary>
		/// Deletes every warning reported for the transaction and lets it continue, so warnings
		/// don't stop the commit; other failures are left for Revit to handle.
		/// </summary>
		private class DeleteAllWarningsFailuresPreprocessor : IFailuresPreprocessor
		{
			public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
			{
				failuresAccessor.DeleteAllWarnings();

				return FailureProcessingResult.Continue;
			}
		}

		private static void SetDeleteAllWarnings(Transaction transaction,
			bool deleteAllWarnings)
		{
			// With the flag off, the transaction keeps Revit's default failure handling.
			if (!deleteAllWarnings) return;

			var failureHandlingOptions = transaction.GetFailureHandlingOptions();

			failureHandlingOptions.SetFailuresPreprocessor(
				new DeleteAllWarningsFailuresPreprocessor());

			transaction.SetFailureHandlingOptions(failureHandlingOptions);
		}

		private bool _deleteAllWarnings;

		#endregion

		#region Function

		public static bool TransactionIsOpened() => TransactionIsOpened(Document);

		public static bool TransactionIsOpened(Document document) => document.IsModifiable || document.IsReadOnly;

		public static T GetElementAs<T>(int id) => GetElementAs<T>(new ElementId(id));


		public static Element GetElementById(int id) => GetElement(new ElementId(id));

		public static Element GetElement(ElementId elementId) => Document.GetElement(elementId);


		public static bool IsFamilyExist(string name) => IsFamilyExist(Document, name);

		/// <summary>
		/// Matches the exact family name, so case and spacing must agree.
		/// </summary>
		public static bool IsFamilyExist(Document document, string name)
			=> document.GetFamilies()
				.Any(n => n.Name == name);


		public static Family GetFamilyByName(string name) => GetFamilyByName(Document, name);

		public static Family GetFamilyByName(Document document, string name) => document.GetFamilies()
			.FirstOrDefault(n => n.Name == name);


		public static Family GetFamilyByCodeFunction(string codeFunction, string name = null)
			=> GetFamilyByCodeFunction(Document, codeFunction, name);

		public static Family GetFamilyByCodeFunction(Document document, string codeFunction, string name = null)
		{
			// The code-function value is read from the family's first type; a family with no types
			// looks up InvalidElementId instead.
			var families = document.GetFamilies()
				.Where(n => document.GetElement(n.GetFamilySymbolIds()
							.FirstOrDefault() ?? ElementId.InvalidElementId)
						.Get(DraneDex.Helpers.Revit.SharedParameters.SytaDorSharedParameters.Code_Function)
						?.AsString() ==
					codeFunction)
				.ToList();

			// With a name given, both the code function and the name must match; otherwise the
			// first family found is returned, or null.
			return name == null ? families.FirstOrDefault() : families.FirstOrDefault(n => n.Name == name);
		}

		#region Helpers

		public static void DeleteById(int id) => Delete(new ElementId(id));

		public static void Delete(ElementId elementId)
		{
			try
			{
				// An id that is missing from the document is skipped silently. Revit permits
				// deletion only inside an open transaction.
				if (Document.GetElement(elementId) != null) Document.Delete(elementId);
			}
			catch
			{
				// Logs the failing id before rethrowing, so the caller still sees the exception.
				Logger.Error($"[{elementId}]");
				throw;
			}
		}

		public static void Delete(Document document, int id)
		{
			try
			{
				if (document.GetElement(new ElementId(id)) != null) document.Delete(new ElementId(id));
			}
			catch
			{
				Logger.Error($"[{id}]");
				throw;
			}
		}

		#endregion

		#region Revit Function

		public static bool IsValidElementById(int id)
			=> IsValidElement(Document, new ElementId(id));

		public static bool IsValidElement(ElementId elementId) => IsValidElement(Document, elementId);

		public static bool IsValidElement(Document document, ElementId elementId)
			=> document.GetElement(elementId)?.IsValidObject ?? false;

		#endregion

		#endregion

		public void Dispose()
		{
			try
			{
				// Closes the family documents first so that no open edits outlive the controller.
				FamilyDocuments.Destroy();
				Building.RevitBuildingElements.Destroy();

				_instance = null;
			}
			catch (Exception exception)
			{
				// Errors are logged and not rethrown, so _instance may stay set if a cleanup step
				// throws.
				Logger.Error(exception);
			}
		}
	}
}
