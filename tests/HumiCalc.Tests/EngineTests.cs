/*
 * Checks the humidity engine library directly, with no form involved. Make builds a Solution in a
 * mode with a chosen known and fills its known slots in order. Engine passes the four slot values
 * to CreateHumidityEngine. Result asks the solution for a named quantity through that engine and
 * fails the test unless the returned HumidityObject is valid. Svp and F call
 * SaturationVaporPressure with a Celsius temperature turned into kelvin, which gives check values
 * that do not depend on Solution. The uncertainty setting of SaturationVaporPressure is static and
 * shared by every test, so any test that changes it sets it back with ApplyNoUncertainties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using HumidityEngineLibrary;
using Xunit;

public class EngineTests
{
    /// <summary>
    /// Shorthands so that check calls read as Svp(Water, ...) and F(Ice, ...).
    /// </summary>
    private const SaturationVaporPressure.Type Water = SaturationVaporPressure.Type.Water;
    private const SaturationVaporPressure.Type Ice = SaturationVaporPressure.Type.Ice;

    /// <summary>
    /// A solution in the mode with the knowns (user units) stored in slot order.
    /// </summary>
    private static Solution Make(string mode, string known, params double[] knowns)
    {
        // A new Solution starts in the Normal mode with the known names Test Temperature, Dew
        // Point, Test Pressure and an empty fourth name (see
        // KnownSlotsAndSharedComponentsFollowTheMode).
        Solution solution = new Solution();

        // The mode is set before the known because the known list and the slot names depend on the
        // mode.
        solution.SetConfiguration(mode);
        solution.SetKnown(known);
        // Value i goes to the name of slot i. For example, Make("Normal", "Dew Point", 20.0, 10.0,
        // 101.325) stores Test Temperature 20, Dew Point 10 and Test Pressure 101.325. Slots that
        // get no value keep what they held.
        for (int i = 0; i < knowns.Length; i++)
        {
            solution.SetValue(solution.GetKnownName(i), knowns[i]);
        }
        return solution;
    }

    private static HumidityEngine Engine(Solution solution)
    {
        // All four slots are read even in three-known modes, where the fourth name is empty.
        return solution.CreateHumidityEngine(solution.GetValue(solution.GetKnownName(0)), solution.GetValue(solution.GetKnownName(1)), solution.GetValue(solution.GetKnownName(2)), solution.GetValue(solution.GetKnownName(3)));
    }

    /// <summary>
    /// The named result, asserting that it is valid.
    /// </summary>
    private static double Result(Solution solution, string name)
    {
        HumidityObject humidityObject = null;
        string message = "";
        // CalculateHumidityValue fills humidityObject through the ref argument, and the next line
        // relies on it being set.
        double value = solution.CalculateHumidityValue(name, Engine(solution), ref humidityObject);

        // A failure message names the quantity and carries the engine's reason.
        Assert.True(humidityObject.IsValid(ref message), name + ": " + message);
        return value;
    }

    private static double Svp(SaturationVaporPressure.Type type, string equation, double celsius)
    {
        bool extrapolated = false;

        // Adding 273.15 turns °C into kelvin. The extrapolation flag is dropped, and the result is
        // in Pa (2339.3 at 20 °C below).
        return SaturationVaporPressure.VaporPressure(type, equation, celsius + 273.15, ref extrapolated);
    }

    private static double F(SaturationVaporPressure.Type type, string equation, double celsius, double pascal)
    {
        bool extrapolated = false;

        // The enhancement factor is dimensionless and takes the total pressure in Pa, for example
        // 1.0040 at 20 °C and 101325 Pa.
        return SaturationVaporPressure.Enhancement(type, equation, celsius + 273.15, pascal, ref extrapolated);
    }

    [Fact]
    public void NormalModeDewPointGivesRelativeHumidityAndConsistentResults()
    {
        // Test temperature 20 °C, dew point 10 °C, pressure 101.325 kPa. The expected values below
        // all come from this one state.
        Solution solution = Make("Normal", "Dew Point", 20.0, 10.0, 101.325);
        double x = Result(solution, "Vapor Mole Fraction");
        double mixingRatio = Result(solution, "Mixing Ratio by Volume");

        Assert.Equal(52.49, Result(solution, "%RH"), 2);
        // Mixing ratio by volume is vapor moles per mole of dry gas, x / (1 − x).
        Assert.Equal(x / (1.0 - x), mixingRatio, 12);
        Assert.Equal(1.0e6 * mixingRatio, Result(solution, "PPMv"), 6);
        // 18.01528 / 28.9645 is the ratio of the molar masses of water and dry air, which turns a
        // volume ratio into a mass ratio.
        Assert.Equal(18.01528 / 28.9645 * mixingRatio, Result(solution, "Mixing Ratio by Weight"), 12);
        // Vapor pressure (hPa) = f(Td, Pt) e_w(Td) = x Pt.
        Assert.Equal(x * 1013.25, Result(solution, "F@Td,Pt") * Result(solution, "SVP@Td"), 9);
        // Moist-air enthalpy in kJ/kg from 0 °C: dry air 1.006 t plus vapor w (2501 + 1.86 t),
        // with the mixing ratio by weight w in kg/kg.
        Assert.Equal(1.006 * 20.0 + Result(solution, "Mixing Ratio by Weight") * (2501.0 + 1.86 * 20.0), Result(solution, "Enthalpy"), 9);

        // Above the triple point there is no frost point: invalid, with the reason.
        HumidityObject humidityObject = null;
        string message = "";
        solution.CalculateHumidityValue("Frost Point", Engine(solution), ref humidityObject);
        Assert.False(humidityObject.IsValid(ref message));
        // The invalid result's message names the quantity that was asked for.
        Assert.Contains("Frost Point", message);
    }

    [Fact]
    public void KnownsAreInvertedToTheSameState()
    {
        // 52.4944304421 %RH is the humidity that the first test derives from a 10 °C dew point, so
        // inverting it must give 10 °C again.
        Solution solution = Make("Normal", "%RH", 20.0, 52.4944304421, 101.325);

        Assert.Equal(10.0, Result(solution, "Dew Point"), 6);

        // A frost point gives a dew point whose frost point is the same.
        solution.SetKnown("Frost Point");
        solution.SetValue("Frost Point", -20.0);
        double dewPoint = Result(solution, "Dew Point");
        // At the same vapor pressure, a dew point over supercooled water lies below the frost
        // point because water's vapor pressure is the higher of the two below 0 °C. Here that puts
        // it between −23 and −21 °C.
        Assert.InRange(dewPoint, -23.0, -21.0);
        // Switching the known back keeps the other slots, so the state does not change.
        solution.SetKnown("Dew Point");
        solution.SetValue("Dew Point", dewPoint);
        Assert.Equal(-20.0, Result(solution, "Frost Point"), 6);

        // The wet bulb temperature solves the psychrometer equation back to the same humidity.
        double wetBulb = Result(solution, "Wet Bulb Temperature");
        double ppmv = Result(solution, "PPMv");
        solution.SetKnown("Wet Bulb Temperature");
        solution.SetValue("Wet Bulb Temperature", wetBulb);
        // Taking the wet bulb as the known must give back the same vapor content.
        Assert.Equal(ppmv, Result(solution, "PPMv"), 6);
    }

    [Fact]
    public void TwoPressureSaturatorGivesTheTestHumidityAndSolvesTheSaturationPressure()
    {
        string wexler = "Wexler (ITS-90)";
        // Slots are Saturation Pressure 202.65 kPa, Saturation Temperature 20 °C, Test Pressure
        // 101.325 kPa and Test Temperature 20 °C.
        Solution solution = Make("Two Pressure", "Saturation Pressure", 202.65, 20.0, 101.325, 20.0);
        // Mole fraction leaving the saturator: x = f(Ts, Ps) e_w(Ts) / Ps, with Ps in Pa.
        double x = F(Water, wexler, 20.0, 202650.0) * Svp(Water, wexler, 20.0) / 202650.0;
        // %RH at the test = 100 x Pt / (f(Tt, Pt) e_w(Tt)). With Ts = Tt, e_w cancels, leaving
        // about 50 % (101325 / 202650) times the ratio of the two enhancement factors.
        double rh = 100.0 * x * 101325.0 / (F(Water, wexler, 20.0, 101325.0) * Svp(Water, wexler, 20.0));

        Assert.Equal(rh, Result(solution, "%RH"), 9);
        Assert.Equal(x, Result(solution, "Vapor Mole Fraction"), 12);

        // Making %RH the known must solve the saturation pressure back to 202.65 kPa.
        solution.SetKnown("%RH");
        solution.SetValue("%RH", rh);
        Assert.Equal(202.65, Result(solution, "Saturation Pressure"), 6);
    }

    [Fact]
    public void TwoTemperatureSaturatorGivesTheTestHumidityAndSolvesTheSaturationTemperature()
    {
        // At the saturator's pressure the test gas has the saturator's temperature as dew point.
        Solution solution = Make("Two Temperature", "Saturation Temperature", 10.0, 101.325, 20.0, 101.325);
        Assert.Equal(10.0, Result(solution, "Dew Point"), 6);

        // Raising the saturator pressure to 150 kPa at the same 10 °C cuts the mole fraction by
        // about 101.325 / 150. %RH falls from 52.49 to about 35.5, inside the asserted range.
        solution.SetValue("Saturation Pressure", 150.0);
        double rh = Result(solution, "%RH");
        Assert.InRange(rh, 30.0, 40.0);

        // Inverting that %RH must give the 10 °C saturator temperature again.
        solution.SetKnown("%RH");
        solution.SetValue("%RH", rh);
        Assert.Equal(10.0, Result(solution, "Saturation Temperature"), 6);
    }

    [Fact]
    public void SaturationVaporPressureAndEnhancementCheckValues()
    {
        string wexler = "Wexler (ITS-90)";
        string sonntag = "Sonntag (1990)";

        Assert.Equal(2339.3, Svp(Water, wexler, 20.0), 1);
        // Water's vapor pressure at 100 °C is close to standard atmospheric pressure.
        Assert.Equal(101418.0, Svp(Water, wexler, 100.0), 0);
        Assert.Equal(611.15, Svp(Ice, wexler, 0.0), 2);
        Assert.Equal(1.0040, F(Water, wexler, 20.0, 101325.0), 4);
        // At the triple point, 0.01 °C, the water and ice equations both give 611.657 Pa.
        Assert.Equal(611.657, Svp(Water, sonntag, 0.01), 3);
        Assert.Equal(611.657, Svp(Ice, sonntag, 0.01), 3);
        Assert.Equal(2339.2, Svp(Water, sonntag, 20.0), 1);
        Assert.Equal(1.0040, F(Water, sonntag, 20.0, 101325.0), 4);

        bool extrapolated = false;
        // 99 °C lies inside the range of the Wexler water equation and 101 °C lies outside it.
        SaturationVaporPressure.VaporPressure(Water, wexler, 273.15 + 99.0, ref extrapolated);
        Assert.False(extrapolated);
        SaturationVaporPressure.VaporPressure(Water, wexler, 273.15 + 101.0, ref extrapolated);
        Assert.True(extrapolated);
        // The flag is cleared so that the next assertion sees only what the enhancement call
        // reports.
        extrapolated = false;
        // +5 °C is above the range of the ice enhancement factor.
        SaturationVaporPressure.Enhancement(Ice, sonntag, 273.15 + 5.0, 101325.0, ref extrapolated);
        Assert.True(extrapolated);

        // A dew point below the range of the water enhancement factor marks the results.
        HumidityObject humidityObject = null;
        // A dew point of −60 °C lies below the water enhancement range, so the results are marked
        // as extrapolated rather than made invalid.
        Solution solution = Make("Normal", "Dew Point", 20.0, -60.0, 101.325);
        solution.CalculateHumidityValue("PPMv", Engine(solution), ref humidityObject);
        Assert.True(humidityObject.IsExtrapolated());

        // The applied standard uncertainties shift one type, one kind at a time.
        double nominal = Svp(Ice, wexler, -20.0);
        // NegativeRef lowers the ice vapor pressure by its relative standard uncertainty, 5.0e-4.
        SaturationVaporPressure.ApplyUncertainty(Ice, SaturationVaporPressure.UncertaintyToApply.NegativeRef);
        Assert.Equal(nominal * (1.0 - 5.0e-4), Svp(Ice, wexler, -20.0), 9);
        // A new ApplyUncertainty call replaces the earlier one instead of adding to it. A shift of
        // the enhancement factor leaves VaporPressure at its nominal value.
        SaturationVaporPressure.ApplyUncertainty(Ice, SaturationVaporPressure.UncertaintyToApply.PositiveEnhance);
        Assert.Equal(nominal, Svp(Ice, wexler, -20.0), 9);
        // The static setting is cleared so that later tests compute nominal values.
        SaturationVaporPressure.ApplyNoUncertainties();
    }

    [Fact]
    public void DewAndFrostPointKnownsSolveWithTheEnhancementFactorLowered()
    {
        Solution dew = Make("Normal", "Dew Point", 20.0, 10.0, 101.325);
        Solution frost = Make("Normal", "Frost Point", 20.0, -20.0, 101.325);
        double dewNominal = Result(dew, "%RH");
        double frostNominal = Result(frost, "%RH");

        try
        {
            // %RH = f(Td,Pt) e_w(Td) / (f(Tt,Pt) e_w(Tt)). Lowering f scales both the numerator
            // and the denominator, so the ratio to the nominal %RH stays 1 to three places.
            SaturationVaporPressure.ApplyUncertainty(Water, SaturationVaporPressure.UncertaintyToApply.NegativeEnhance);
            Assert.Equal(1.0, Result(dew, "%RH") / dewNominal, 3);
            // The water shift is cleared first so that only ice is shifted in the next step.
            SaturationVaporPressure.ApplyNoUncertainties();
            SaturationVaporPressure.ApplyUncertainty(Ice, SaturationVaporPressure.UncertaintyToApply.NegativeEnhance);
            Assert.Equal(1.0, Result(frost, "%RH") / frostNominal, 3);
        }
        finally
        {
            // The finally block resets the shared static setting even when an assertion fails, so
            // later tests are not left shifted.
            SaturationVaporPressure.ApplyNoUncertainties();
        }
    }

    [Fact]
    public void UnitsConvertWithTheirOffsetsAndTheEnthalpyReference()
    {
        Assert.Equal(68.0, new Temperature(20.0, Temperature.Unit.C).Value(Temperature.Unit.F), 9);
        // Rankine adds 459.67 to °F: 68 + 459.67 = 527.67.
        Assert.Equal(527.67, new Temperature(20.0, Temperature.Unit.C).Value(Temperature.Unit.R), 9);
        // A span has no offset, so 1 °C of difference is 1.8 °F.
        Assert.Equal(1.8, new TemperatureSpan(1.0, Temperature.Unit.C).Value(Temperature.Unit.F), 9);
        // The triple point, 0.01 °C, is 32.018 °F, so 32.1 °F lies above it while 0 °C lies below.
        Assert.True(new Temperature(32.1, Temperature.Unit.F).IsAboveWaterTriplePoint());
        Assert.False(new Temperature(0.0, Temperature.Unit.C).IsAboveWaterTriplePoint());
        Assert.Equal(759.9999, new Pressure(1.0, Pressure.Unit.atm).Value(Pressure.Unit.mmHg), 4);
        // A span converts without offset, and 101.325 kPa equals 14.6959 psia.
        Assert.Equal(14.6959, new PressureSpan(101.325, Pressure.Unit.kPa).Value(Pressure.Unit.psia), 4);
        Assert.Equal(0.43700, new Density(1.0, Density.Unit.gPm3).Value(Density.Unit.grPft3), 5);
        // 0 kJ/kg (0 °C reference) is the dry-air enthalpy from 0 °F: 1.006 x 160/9 kJ/kg.
        Assert.Equal(1.006 * 160.0 / 9.0 / 2.326, new Enthalpy(0.0, Enthalpy.Unit.kJPkg).Value(Enthalpy.Unit.BTUPlbm), 9);
        // Converting to BTU/lbm and back must give the original 45 kJ/kg.
        Assert.Equal(45.0, new Enthalpy(new Enthalpy(45.0, Enthalpy.Unit.kJPkg).Value(Enthalpy.Unit.BTUPlbm), Enthalpy.Unit.BTUPlbm).Value(Enthalpy.Unit.kJPkg), 9);

        // Knowns enter and results leave in the user's units.
        Solution solution = Make("Normal", "Dew Point", 68.0, 50.0, 14.6959488);
        // The values were stored before these unit calls and are still read as °F and psia, so
        // setting a unit relabels the stored numbers rather than converting them.
        solution.SetTemperatureUnit("°F");
        solution.SetPressureUnit("psia");
        solution.SetVaporPressureUnit("Pa");
        solution.SetEnthalpyUnit("BTU/lbm");
        Assert.Equal(Temperature.Unit.F, solution.GetTemperatureUnit());
        Assert.Equal(52.49, Result(solution, "%RH"), 2);
        // SVP at the test temperature, 20 °C, now comes out in Pa.
        Assert.Equal(2339.3, Result(solution, "SVP@Tt"), 1);
        // 39.5656702 kJ/kg is this state's enthalpy from 0 °C. Moving its reference to 0 °F and
        // dividing by 2.326 (kJ/kg per BTU/lbm) gives the asserted value.
        Assert.Equal((39.5656702 + 1.006 * 160.0 / 9.0) / 2.326, Result(solution, "Enthalpy"), 5);
        Assert.Equal("BTU/lbm", solution.GetUnit("Enthalpy"));
        Assert.Equal("%", solution.GetUnit("Percent by Weight"));
    }

    [Fact]
    public void UncertaintyCombinesComponentsOfEachDistribution()
    {
        Hashtable knowns = new Hashtable { { "Test Temperature", 50.0 }, { "Dew Point", 30.0 } };
        Uncertainty u = new Uncertainty();

        // Each item has a standard uncertainty of 1: 2/2 from the coverage factor, √3/√3 for
        // rectangular, √6/√6 for triangular and √2/√2 for U-shaped. The root sum of squares of
        // four 1s is 2.
        u.Add(new UncertaintyDataItem { U = 2.0, K = 2.0 });
        u.Add(new UncertaintyDataItem { U = Math.Sqrt(3.0), DistributionType = UncertaintyDataItem.Distribution.Rectangular });
        u.Add(new UncertaintyDataItem { U = Math.Sqrt(6.0), DistributionType = UncertaintyDataItem.Distribution.Triangular });
        u.Add(new UncertaintyDataItem { U = Math.Sqrt(2.0), DistributionType = UncertaintyDataItem.Distribution.UShaped, DOF = 4.0 });
        Assert.Equal(2.0, u.GetCombinedUncertainty(knowns), 12);
        // Expanded with k = 2, the combined 2 becomes 4.
        Assert.Equal(4.0, u.GetCombinedExpandedUncertainty(2.0, knowns), 12);
        // Welch-Satterthwaite: 2^4 / (1^4 / 4) = 64.
        Assert.Equal(64.0, u.GetEffectiveDegreesOfFreedom(knowns), 9);

        // 0.5 % of the full scale of 200 gives 1.
        UncertaintyDataItem fullScale = new UncertaintyDataItem { U = 0.5, FullScale = 200.0 };
        // The reading is Test Temperature minus Dew Point, 50 − 30 = 20, and 1 % of 20 gives 0.2.
        UncertaintyDataItem reading = new UncertaintyDataItem { U = 1.0, PercentReading = 1.0, Left = "Test Temperature", Operator = "Minus (-)", Right = "Dew Point" };
        Assert.Equal(1.0, Uncertainty.StandardUncertainty(fullScale, knowns), 12);
        Assert.Equal(0.2, Uncertainty.StandardUncertainty(reading, knowns), 12);
        // StandardUncertainty leaves the reading it evaluated in the item.
        Assert.Equal(20.0, reading.Reading, 12);

        // A reading of a name that is not known cannot be calculated.
        reading.Left = "PPMv";
        // PPMv is not in the knowns table, so the reading and its uncertainty are NaN.
        Assert.True(double.IsNaN(Uncertainty.StandardUncertainty(reading, knowns)));

        // The + operator joins the items of both budgets, here 4 + 0.
        Uncertainty sum = u + new Uncertainty();
        Assert.Equal(4, sum.Count());
        // An empty budget has infinite effective degrees of freedom, the same as the default DOF
        // of an item.
        Assert.True(double.IsPositiveInfinity(new Uncertainty().GetEffectiveDegreesOfFreedom(knowns)));
    }

    [Fact]
    public void CoverageFactorIsTwoSidedStudentT()
    {
        // With infinite degrees of freedom, k = 2 covers 95.45 %, as for the normal distribution.
        Assert.Equal(2.00, StudentT_Table.GetCoverageFactor(0.9545, double.PositiveInfinity), 5);
        Assert.Equal(0.9545, StudentT_Table.GetConfidenceLevel(double.PositiveInfinity, 2.0), 4);
        // With 10 degrees of freedom, the two-sided 95 % factor is 2.228. With 1 degree of freedom
        // it is 12.706.
        Assert.Equal(2.228, StudentT_Table.GetCoverageFactor(0.95, 10.0), 3);
        Assert.Equal(12.706, StudentT_Table.GetCoverageFactor(0.95, 1.0), 3);
        // GetConfidenceLevel inverts GetCoverageFactor.
        Assert.Equal(0.95, StudentT_Table.GetConfidenceLevel(10.0, StudentT_Table.GetCoverageFactor(0.95, 10.0)), 9);
    }

    [Fact]
    public void DerivativesMoveOneKnownOrASharedPair()
    {
        Solution normal = Make("Normal", "Dew Point", 20.0, 10.0, 101.325);
        // The five knowns are the four slots and then the saturator efficiency. Slot 3 is unused
        // in Normal, so it holds NaN.
        List<double> knowns = new List<double> { 20.0, 10.0, 101.325, double.NaN, 1.0 };

        // In Normal, PPMv depends only on the dew point and the pressure, so a step of the test
        // temperature (slot 0) does not change it.
        Assert.Equal(0.0, normal.CalculateHumidityDerivative(knowns, 0.1, 0, "PPMv"), 9);
        // At a 10 °C dew point, %RH changes by about 3.5 per °C of dew point.
        Assert.InRange(normal.CalculateHumidityDerivative(knowns, 0.1, 1, "%RH"), 3.4, 3.6);
        // Saturated: a dew point moved above the test temperature fails, so the derivative does.
        knowns[1] = 20.0;
        Assert.True(double.IsNaN(normal.CalculateHumidityDerivative(knowns, 0.1, 1, "%RH")));

        Solution generator = Make("Two Pressure", "Saturation Pressure", 202.65, 20.0, 101.325, 20.0);
        knowns = new List<double> { 202.65, 20.0, 101.325, 20.0, 1.0 };
        double rh = Result(generator, "%RH");
        // The combined derivative moves slots 0 and 2, saturation pressure and test pressure,
        // together. Over a 0.1 step it equals the sum of the separate derivatives to six places.
        double shared = generator.CalculateCombinedHumidityDerivative(knowns, 0.1, 0, "%RH");
        double sum = generator.CalculateHumidityDerivative(knowns, 0.1, 0, "%RH") + generator.CalculateHumidityDerivative(knowns, 0.1, 2, "%RH");
        Assert.Equal(sum, shared, 6);
        // The vapor mole fraction, and so %RH, is proportional to the saturator efficiency.
        Assert.Equal(rh, generator.CalculateHumidityDerivative(knowns, 0.005, 4, "%RH"), 6);
    }

    [Fact]
    public void ImpossibleInputsGiveAMessageAndTheSlotAtFault()
    {
        // A dew point of 25 °C above a test temperature of 20 °C puts the fault in slot 1.
        AssertInvalid(Make("Normal", "Dew Point", 20.0, 25.0, 101.325), 1);
        AssertInvalid(Make("Normal", "%RH", 20.0, 120.0, 101.325), 1);
        // A test pressure of zero puts the fault in slot 2.
        AssertInvalid(Make("Normal", "%RH", 20.0, 50.0, 0.0), 2);
        // A saturation pressure of 50 kPa below the test pressure of 101.325 kPa puts the fault in
        // slot 0.
        AssertInvalid(Make("Two Pressure", "Saturation Pressure", 50.0, 20.0, 101.325, 20.0), 0);
        // In Two Temperature, slot 1 is the saturation pressure, and 50 kPa lies below the test
        // pressure.
        AssertInvalid(Make("Two Temperature", "Saturation Temperature", 10.0, 50.0, 20.0, 101.325), 1);

        // A result that the mode cannot have is invalid, with a message.
        HumidityObject humidityObject = null;
        string message = "";
        Solution solution = new Solution();
        // A default Solution is in Normal mode, which has no saturation pressure.
        solution.CalculateHumidityValue("Saturation Pressure", Engine(solution), ref humidityObject);
        Assert.False(humidityObject.IsValid(ref message));
        Assert.NotEqual("", message);
    }

    /// <summary>
    /// Asserts that the engine rejects its inputs with a message, that UserItem names the slot at
    /// fault, and that any value computed through it is NaN.
    /// </summary>
    private static void AssertInvalid(Solution solution, int slot)
    {
        string message = "";
        HumidityEngine engine = Engine(solution);
        HumidityObject humidityObject = null;

        Assert.False(engine.IsValid(ref message));
        Assert.NotEqual("", message);
        Assert.Equal(slot, engine.UserItem);
        Assert.True(double.IsNaN(solution.CalculateHumidityValue("PPMv", engine, ref humidityObject)));
    }

    [Fact]
    public void KnownSlotsAndSharedComponentsFollowTheMode()
    {
        Solution solution = new Solution();
        // The empty fourth name is not counted, so the known table holds three entries.
        Assert.Equal(new[] { "Test Temperature", "Dew Point", "Test Pressure", "" }, solution.Configuration.m_KnownName);
        Assert.Equal("%RH", solution.GetKnownList()[0]);
        Assert.Equal(3, solution.GetKnownTable().Count);

        solution.SetConfiguration("Two Pressure with Uncertainty");
        Assert.True(solution.WithUncertainty());
        Assert.Equal("Saturation Pressure", solution.GetKnownList()[0]);
        // After a mode change, slot 0 is Dew Point until SetKnown picks another known.
        Assert.Equal("Dew Point", solution.GetKnownName(0));
        solution.SetConfiguration("Two Temperature with As Found Error");
        Assert.True(solution.WithAsFoundError());
        Assert.Equal(new[] { "Dew Point", "Saturation Pressure", "Test Temperature", "Test Pressure" }, solution.Configuration.m_KnownName);
        Assert.Equal(4, solution.GetKnownTable().Count);

        // One transducer: the shared component stands in both the saturator's and the test's name.
        solution.SetConfiguration("Two Pressure with Uncertainty");
        solution.SetKnown("Saturation Pressure");
        Uncertainty shared = new Uncertainty();
        shared.Add(new UncertaintyDataItem { U = 0.3 });
        Uncertainty own = new Uncertainty();
        own.Add(new UncertaintyDataItem { U = 0.4 });
        // The list holds the known's own budget at index 0 and the shared transducer budget at
        // index 1.
        solution.SetUncertainties("Saturation Pressure", new List<Uncertainty> { own, shared });
        // With separate transducers, the shared budget is not copied to the test pressure.
        Assert.Equal(0, solution.GetUncertainties("Test Pressure")[1].Count());

        solution.SetPressureTransducerConfiguration("One Transducer");
        solution.SetUncertainties("Saturation Pressure", new List<Uncertainty> { own, shared });
        // With one transducer, the test pressure holds the very same shared instance.
        Assert.Same(shared, solution.GetUncertainties("Test Pressure")[1]);
        // The own 0.4 and shared 0.3 combine to √(0.16 + 0.09) = 0.5.
        Assert.Equal(0.5, solution.GetUncertainty("Saturation Pressure").GetCombinedUncertainty(solution.GetKnownTable()), 12);
        // The saturation temperature is not part of the pressure pair, so its shared budget stays
        // empty.
        Assert.Equal(0, solution.GetUncertainties("Saturation Temperature")[1].Count());
    }

    [Fact]
    public void SolutionAndWorksheetRoundTripThroughXml()
    {
        Solution solution = Make("Two Pressure", "Saturation Pressure", 202.65, 20.0, 101.325, 20.0);
        solution.SetConfiguration("Two Pressure with Uncertainty");
        solution.SetPressureTransducerConfiguration("One Transducer");
        solution.SetCarrierGas("Other", 30.5);
        solution.SetPsychrometerCoefficient("Other", 7.0e-4);
        solution.SetDensityUnit("lb/ft³");
        Uncertainty own = new Uncertainty();
        own.Add(new UncertaintyDataItem { Description = "Reference", U = 0.1, DOF = 9.0, DistributionType = UncertaintyDataItem.Distribution.UShaped });
        Uncertainty shared = new Uncertainty();
        shared.Add(new UncertaintyDataItem { Description = "Transducer", U = 0.05, PercentReading = 0.05, Left = "Test Pressure" });
        solution.SetUncertainties("Saturation Pressure", new List<Uncertainty> { own, shared });
        solution.SetError("Test Temperature", 0.2);
        solution.SetMessage("PPMv", "Recalculate.");

        Solution copy = RoundTrip(solution);

        Assert.Equal(202.65, copy.GetValue("Saturation Pressure"));
        Assert.Equal(0.2, copy.GetError("Test Temperature"));
        Assert.Equal("Recalculate.", copy.GetMessage("PPMv"));
        // PPMv was never calculated, so its value reads NaN in the copy.
        Assert.True(double.IsNaN(copy.GetValue("PPMv")));
        Assert.Equal("Two Pressure", copy.Configuration.Mode);
        Assert.Equal(solution.Configuration.m_KnownName, copy.Configuration.m_KnownName);
        Assert.Equal(30.5, copy.Configuration.Ma);
        Assert.Equal(7.0e-4, copy.GetPsychrometerCoefficient());
        Assert.Equal(Density.Unit.lbPft3, copy.GetDensityUnit());
        Assert.Equal("Transducer", copy.GetUncertainties("Test Pressure")[1].GetList()[0].Description);
        // The shared component comes back under both pressure names.
        Assert.Equal("Test Pressure", copy.GetUncertainties("Saturation Pressure")[1].GetList()[0].Left);
        UncertaintyDataItem item = copy.GetUncertainties("Saturation Pressure")[0].GetList()[0];
        Assert.Equal(UncertaintyDataItem.Distribution.UShaped, item.DistributionType);
        Assert.Equal(9.0, item.DOF);
        Assert.Equal(solution.GetUncertainty("Saturation Pressure").GetCombinedUncertainty(solution.GetKnownTable()), copy.GetUncertainty("Saturation Pressure").GetCombinedUncertainty(copy.GetKnownTable()), 12);

        Worksheet worksheet = new Worksheet { Confidence = 0.95, Notes = "Bench" };
        worksheet.U.Add(own);
        Worksheet wsCopy = RoundTrip(worksheet);
        Assert.Equal("Bench", wsCopy.Notes);
        Assert.Equal(0.95, wsCopy.Confidence);
        Assert.Equal(0.1, wsCopy.U[0].GetList()[0].U);
        // An item's default DOF is infinite, and it stays infinite through serialization.
        Assert.True(double.IsPositiveInfinity(RoundTrip(new Uncertainty { Items = { new UncertaintyDataItem() } }).GetList()[0].DOF));
    }

    /// <summary>
    /// Serializes to an XML string and reads it back, so T must be a type that XmlSerializer can
    /// handle: public, with a parameterless constructor.
    /// </summary>
    private static T RoundTrip<T>(T value)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();

        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }
}
