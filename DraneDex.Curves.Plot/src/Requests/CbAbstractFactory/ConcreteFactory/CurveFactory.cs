/*
 * Supplies breaker data for curve-type breakers. The designation is the product type, the
 * protection designation is the curve name, and both ratings come from RatedCurrent.
 */
using System;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Curves.Api.Request;

namespace DraneDex.Curves.Plot.Requests.CbAbstractFactory.ConcreteFactory
{
	public class CurveFactory : AbstractFactory
	{
		readonly ICurveCircuitBreaker _curveCircuitBreaker;

		public CurveFactory(ISwitchDisconnectorInstance switchDisconnectorInstance)
			: base(switchDisconnectorInstance)
		{
			// This is null when the device is not an ICurveCircuitBreaker;
			// GetProtectionDesignation then returns null through the conditional access.
			_curveCircuitBreaker = SwitchDisconnector as ICurveCircuitBreaker;
		}

		public override string GetDesignation()
		{
			return SwitchDisconnector!.Product.Type;
		}

		public override string GetPoles()
		{
			return SwitchDisconnector!.Poles.Name;
		}

		public override string GetProtectionDesignation()
		{
			return _curveCircuitBreaker?.Curve?.Name;
		}

		public override int GetProtectionRating()
		{
			// The cast truncates toward zero, so a rated current of 6.5 gives 6 here, while
			// GetRating keeps 6.5.
			return (int)SwitchDisconnector!.RatedCurrent;
		}

		public override string GetRange()
		{
			return SwitchDisconnector.ProductModel.Range + " " + SwitchDisconnector.ProductModel.Name;
		}

		public override double GetRating()
		{
			return SwitchDisconnector!.RatedCurrent;
		}

		/// <summary>
		/// Nothing is read for this kind of breaker, so a default Settings is returned.
		/// </summary>
		public override Settings GetSettings()
		{
			return new Settings();
		}
	}

}
