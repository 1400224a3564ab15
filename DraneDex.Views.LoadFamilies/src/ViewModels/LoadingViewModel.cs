/*
 * Builds the group list once, at construction. It uses the Revit-backed repository when
 * StartConfiguration.IsRevitMode is true and the non-Revit repository otherwise.
 */
using System.Collections.Generic;
using DraneDex.RevitManagers.LoadingFamilies;
using DraneDex.RevitManagers.LoadingFamilies.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.Views.LoadFamilies.ViewModels
{
    public class LoadingViewModel
	{
		public LoadingViewModel() => 
			FamilyGroupLoadings = StartConfiguration.IsRevitMode 
				? new FamilyGroupRepository().GetGroupLoadings() 
				: new NonRevitFamilyGroupRepository().GetGroupLoadings();

		public List<IGroupLoading> FamilyGroupLoadings { get; set; }
	}
}
