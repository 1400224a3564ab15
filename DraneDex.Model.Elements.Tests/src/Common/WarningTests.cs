/*
 * Checks the warning texts of the electrical model: that each warning type has a message template
 * that formats with sample, null or empty arguments, and that each concrete warning class builds a
 * non-empty text for a freshly created one-phase power circuit. The fixture keeps one cable and
 * one circuit breaker, built once in the constructor, and attaches them to circuits in the
 * scenario tests. SetUp starts the controller and test system and sets the invariant culture.
 * TearDown disposes the controller, destroys ElectricalData and restores the culture. The scenario
 * tests check only that the text exists, not whether the warning condition really holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Common;
using static DraneDex.Model.Elements.Common.Warning;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.Model.Elements.Tests.Stubs;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.ServicePrograms.Logger;
using NUnit.Framework;

namespace DraneDex.Model.Elements.Tests.Common
{
    [TestFixture]
    public class WarningTests
    {
        /// <summary>
        /// Cable with a 1.5 core section and an empty Product, shared by the tests that call
        /// CreateCableInstance.
        /// </summary>
        private readonly ICable _cable;
        /// <summary>
        /// Curve C breaker rated 100 with a breaking capacity of 6000, shared by every test that
        /// calls CreateCircuitBreakerInstance.
        /// </summary>
        private readonly ISwitchDisconnector _circuitBreaker;

        /// <summary>
        /// Runs when NUnit builds the fixture, not before each test, so every test gets the same
        /// two device objects.
        /// </summary>
        public WarningTests()
        {
            _cable = new Cable()
            {
                DbProduct = new Product(),
                SectionCore = 1.5
            };

            _circuitBreaker = new CurveCircuitBreaker()
            {
                BreakingCapacity = 6000,
                Curve = new Curve()
                {
                    Name = @"C"
                },
                RatedCurrent = 100
            };
        }

        #region SetUp
        [SetUp]
        public void SetUp()
        {
            Logger.IsWriteToConsole = true;

            // The controller is created only when none exists yet, which stops a second Create
            // when a test runs after one whose controller is still registered.
            if (!SytaDorController.IsCreated)
                SytaDorController.Create(new StubControllersFactory(), null, GetType().Name);

            // Builds the test system after the controller exists, because the circuits built by
            // the tests depend on it.
            TestSystem.CreateTestSystem();

            SetCulture();
        }

        private static void SetCulture()
        {
            // string.Format and number output follow the current culture, so the invariant culture
            // keeps values such as 1.5 printed with a dot on any machine.
            var ci = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = ci;
            CultureInfo.CurrentUICulture = ci;
            Console.WriteLine(CultureInfo.CurrentUICulture.Name);
        }

        [TearDown]
        public void TearDown()
        {
            // Disposes the controller and destroys ElectricalData so that no model state carries
            // over into the next test's SetUp.
            SytaDorController.Instance.Dispose();
            global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }
        #endregion // SetUp

        /// <summary>
        /// Each case passes a warning type and then optional template arguments; a case with no
        /// extra values reaches the method as an empty args array, and (null, null, null) as three
        /// null arguments.
        /// </summary>
        [Test]
        [TestCase(WarningType.CableIsEmpty)]
        [TestCase(WarningType.CableIsEmpty, 10, 5, 1.5)]
        [TestCase(WarningType.CableIsEmpty, null, null, null)]
        [TestCase(WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent)]
        [TestCase(WarningType.CircuitBreakerIsEmpty, 10, 15, 20)]
        [TestCase(WarningType.CircuitBreakerIsEmpty, null, null, null)]
        [TestCase(WarningType.CircuitBreakerWrongCurve, 10, 15, 20)]
        [TestCase(WarningType.CircuitBreakerWrongCurve, null, null, null)]
        [TestCase(WarningType.CurrentIsMoreThenCableCurrent, 10, 15, 20)]
        [TestCase(WarningType.CurrentIsMoreThenCableCurrent, null, null, null)]
        [TestCase(WarningType.VoltageDropIsHigh, 10, 15, 20)]
        [TestCase(WarningType.VoltageDropIsHigh, null, null, null)]
        [TestCase(WarningType.CurrentIsMoreThenCircuitBreakerCurrent)]
        [TestCase(WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity, 10, 15, 20, 25)]
        [TestCase(WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity, null, null, null, null)]
        public void WarningMessagesTest(WarningType warningType, params object[] args)
        {
            // Fails with the missing type's name when a warning type has no template.
            if (!WarningMessages.ContainsKey(warningType))
                throw new KeyNotFoundException(warningType.ToString());

            var warningMessage = WarningMessages[warningType];
            // The count is only printed here; the format call below uses args exactly as the case
            // supplies them.
            var argumentsCount = warningMessage.GetArgumentsCount();

            Console.WriteLine(warningMessage);
            Console.WriteLine("Args count: {0}", args.Length);
            Console.WriteLine("Unique matches: {0}", argumentsCount);

            // string.Format throws FormatException if the template uses an index of args.Length or
            // more, so each case must give enough arguments for its template's placeholders; null
            // arguments are written as empty text.
            var warningText = string.Format(warningMessage, args);
            Console.WriteLine();
            Console.WriteLine(warningText);
        }
        
        /// <summary>
        /// Formats each template with only null arguments, sized by the template's own argument
        /// count, so no case has to list values.
        /// </summary>
        [Test]
        [TestCase(WarningType.CableIsEmpty)]
        [TestCase(WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent)]
        [TestCase(WarningType.CircuitBreakerIsEmpty)]
        [TestCase(WarningType.CircuitBreakerWrongCurve)]
        [TestCase(WarningType.CurrentIsMoreThenCableCurrent)]
        [TestCase(WarningType.VoltageDropIsHigh)]
        [TestCase(WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity)]
        public void WarningMessagesNoneArgumentsTest(WarningType warningType)
        {
            if (!WarningMessages.ContainsKey(warningType))
                throw new KeyNotFoundException(warningType.ToString());

            var warningMessage = WarningMessages[warningType];

            var argumentsCount = warningMessage.GetArgumentsCount();
            Console.WriteLine(warningMessage);
            Console.WriteLine("Unique matches: {0}", argumentsCount);

            // new object[argumentsCount] holds argumentsCount nulls; each is written as empty
            // text, and the call succeeds only if every placeholder index in the template is below
            // that count.
            var warningText = string.Format(warningMessage, new object[argumentsCount]);
            Console.WriteLine();
            Console.WriteLine(warningText);
        }

        [Test]
        public void CableIsEmptyWarningTest()
        {
            // Each scenario builds its circuit and warning inside a CalculateLock scope, which is
            // disposed when the using block ends.
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                    1,
                    PhasesNumber.One,
                    230,
                    CircuitType.Circuit);

                // The circuit has no cable attached at this point, which is the state this warning
                // describes.
                var warning = new CableIsEmptyWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CircuitBreakerIsEmptyWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                // No breaker is attached to this circuit, matching the warning being built.
                var warning = new CircuitBreakerIsEmptyWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CircuitBreakerCurrentIsMoreThenCableCurrentWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                // Attaches a 1.5 cable and the breaker rated 100 to the same circuit, so this
                // warning can compare the two.
                electricalCircuit.Devices.CreateCableInstance(_cable);
                electricalCircuit.Devices.CreateCircuitBreakerInstance(_circuitBreaker);

                // Sets the circuit's CurrentCablePermissibleReducing to 80; the other scenarios
                // after this one set the same value.
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new CircuitBreakerCurrentIsMoreThenCableCurrentWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CircuitBreakerWrongCurveWarningTest()
        {
            using (new CalculateLock(false))
            {
                // iK of 1000 is passed to the warning beside a ShortCurrent1 of 1500 set on the
                // circuit, with the curve C breaker attached.
                int iK = 1_000;

                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit
                    (
                        1,
                        PhasesNumber.One,
                        230,
                        CircuitType.Circuit
                    );

                electricalCircuit.Devices.CreateCircuitBreakerInstance(_circuitBreaker);

                electricalCircuit.PowerElectrical.ShortCurrent1 = 1_500;
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new CircuitBreakerWrongCurveWarning(electricalCircuit, iK);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CurrentIsMoreThenCableCurrentWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                // Only the cable is attached here, so this warning compares the circuit current
                // with the cable alone.
                electricalCircuit.Devices.CreateCableInstance(_cable);

                // An EstimateCurrent of 120 is set on a circuit whose cable has a 1.5 core
                // section.
                electricalCircuit.PowerElectrical.EstimateCurrent = 120;
                electricalCircuit.PowerElectrical.ShortCurrent1 = 1_500;
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new CurrentIsMoreThenCableCurrentWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CurrentIsMoreThenCircuitBreakerCurrentWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                electricalCircuit.Devices.CreateCircuitBreakerInstance(_circuitBreaker);

                // EstimateCurrent of 120 is above the attached breaker's RatedCurrent of 100.
                electricalCircuit.PowerElectrical.EstimateCurrent = 120;
                electricalCircuit.PowerElectrical.ShortCurrent1 = 1_500;
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new CurrentIsMoreThenCircuitBreakerCurrentWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void CurrentShortIsMoreThenCircuitBreakerBreakingCapacityWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                // iK of 18000 is three times the breaker's BreakingCapacity of 6000.
                int iK = 18_000;

                electricalCircuit.Devices.CreateCircuitBreakerInstance(_circuitBreaker);

                // EstimateCurrent is kept at 20, well below the breaker's RatedCurrent of 100.
                electricalCircuit.PowerElectrical.EstimateCurrent = 20;
                electricalCircuit.PowerElectrical.ShortCurrent1 = 1_500;
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new CurrentShortIsMoreThenCircuitBreakerBreakingCapacityWarning(electricalCircuit, iK);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }

        [Test]
        public void VoltageDropIsHighWarningTest()
        {
            using (new CalculateLock(false))
            {
                var electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                1,
                PhasesNumber.One,
                230,
                CircuitType.Circuit);

                electricalCircuit.Devices.CreateCableInstance(_cable);

                // A VoltageDrop of 15 is set on the circuit that holds the shared cable; the check
                // below tests only that text is produced.
                electricalCircuit.PowerElectrical.VoltageDrop = 15;
                electricalCircuit.PowerElectrical.ShortCurrent1 = 1_500;
                electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing = 80;

                var warning = new VoltageDropIsHighWarning(electricalCircuit);
                Assert.IsNotNull(warning.WarningText);
                Console.WriteLine(warning.WarningText);
                Assert.IsNotEmpty(warning.WarningText);
            }
        }
    }
}
