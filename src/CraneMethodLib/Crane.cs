using System;

using BelneLia.Hydraulics.PropertyUtilities;

using BelneLia.Hydraulics;

namespace BelneLia.Hydraulics.CraneMethodLib
{
	/// <summary>
	/// Class containing methods that match the Crane's 409 method documentation.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Crane
	{
        /// <summary>
        /// Gets the friction factor based on the Reynolds number.
        /// </summary>
        /// <param name="Re">Reynolds number.</param>
        /// <param name="Diameter">Pipe diameter.</param>
        /// <returns>Friction factor</returns>
        public static double FrictionFactor(double Re, double Diameter)
        {
            double ReturnFrictionFactor = 0.0;

            if (Re < 4000)
            {
                if (Re <= 2000)
                {
                    // Laminar factor 64/Re; Re of 0 gives infinity.
                    ReturnFrictionFactor = (64 / Re);
                }
                else
                {
                    double ff1 = 0.032;
                    double ff2 = FrictionFactorInTurbulenceZone(Diameter);
                    // In the transition band the factor is interpolated from 0.032 at Re 2000 to
                    // the turbulent value at Re 4000; Re 3000 gives the midpoint (0.032 + ff2)/2.
                    ReturnFrictionFactor = LinearInterpolation(2000, ff1, 4000, ff2, Re);
                }
            }
            else
            {
                ReturnFrictionFactor = FrictionFactorInTurbulenceZone(Diameter);
            }

            return ReturnFrictionFactor;
        }

        /// <summary>
        /// Gets the friction factor in the turbulent zone using roughness and diameter.
        /// </summary>
        /// <param name="Diameter">Pipe diameter.</param>
        /// <returns>Friction factor</returns>
        public static double FrictionFactorInTurbulenceZone(double Diameter)
        {
            // Diameter is taken to be in metres and converted to millimetres to match the 0.05 mm
            // roughness; for 0.1 m the relative roughness is 0.05/100 = 0.0005.
            double DiameterMm = 1000 * Diameter;
            double RelativeRoughness = 0.05 / DiameterMm; //roughness in mm
            double Re = 1.0E9;
            // Re is fixed at 1e9, so the Reynolds terms are negligible and the result is the fully
            // rough-pipe friction factor for this roughness.
            double X = Math.Log10(RelativeRoughness / 3.7065 - (5.042 / Re) * Math.Log10(Math.Pow(RelativeRoughness, 1.1098) / 2.8527 + 5.8505 / Math.Pow(Re, 0.8981)));
            return 0.25 / (X * X);
        }

        /// <summary>
        /// Gets the multiplier value for 90 degree bend using the radius to diameter ratio linear interpolation.
        /// </summary>
        /// <param name="RadiusToDiameterRatio">Radius to diameter ratio.</param>
        /// <returns>Multiplier value for 90 degree bend</returns>
        public static double MultiplierFor90DegreePipeBend(double RadiusToDiameterRatio)
        {
            double multiplier90 = 0.0;
            double r2d = RadiusToDiameterRatio;

            // The cast truncates toward zero, so 1.7 uses case 1 and -0.5 uses case 0, where the
            // line is extrapolated above 30; ratios of -1 or less and of 20 or more fall to the
            // default of 50.
            switch ((int)r2d)
            {
                case 0:
                    multiplier90 = LinearInterpolation(0.0, 30.0, 1.0, 20.0, r2d);
                    break;

                case 1:
                    if (r2d < 1.5)
                    {
                        multiplier90 = LinearInterpolation(1.0, 20.0, 1.5, 14.0, r2d);
                    }
                    else
                    {
                        multiplier90 = LinearInterpolation(1.5, 14.0, 2.0, 12.0, r2d);
                    }
                    break;

                case 2:
                    // The multiplier stays flat at 12 for ratios from 2 up to, but not including,
                    // 3.
                    multiplier90 = 12.0;
                    break;

                case 3:
                    multiplier90 = LinearInterpolation(3.0, 12.0, 4.0, 14.0, r2d);
                    break;

                case 4:
                case 5:
                    // Example: ratio 5 gives 14 + (17 - 14)·(5 - 4)/2 = 15.5.
                    multiplier90 = LinearInterpolation(4.0, 14.0, 6.0, 17.0, r2d);
                    break;

                case 6:
                case 7:
                    multiplier90 = LinearInterpolation(6.0, 17.0, 8.0, 24.0, r2d);
                    break;

                case 8:
                case 9:
                    multiplier90 = LinearInterpolation(8.0, 24.0, 10.0, 30.0, r2d);
                    break;

                case 10:
                case 11:
                    multiplier90 = LinearInterpolation(10.0, 30.0, 12.0, 34.0, r2d);
                    break;

                case 12:
                case 13:
                    multiplier90 = LinearInterpolation(12.0, 34.0, 14.0, 38.0, r2d);
                    break;

                case 14:
                case 15:
                    multiplier90 = LinearInterpolation(14.0, 38.0, 16.0, 42.0, r2d);
                    break;

                case 16:
                case 17:
                case 18:
                case 19:
                    multiplier90 = LinearInterpolation(16.0, 42.0, 20.0, 50.0, r2d);
                    break;

                default:
                    multiplier90 = 50.0;
                    break;
            }

            return multiplier90;
        }

        /// <summary>
        /// Gets the K-Factor for pipe bend based on the pipe's diameter, bend's radius and bend's angle.
        /// </summary>
        /// <param name="Diameter">Pipe diameter.</param>
        /// <param name="Radius">Bend radius.</param>
        /// <param name="Angle">Bend angle.</param>
        /// <returns>K-Factor for pipe bend</returns>
        public static double KFactorForPipeBend(double Diameter, double Radius, double Angle)
        {
            double C = Radius / Diameter;
            double ff = FrictionFactorInTurbulenceZone(Diameter);
            double KFactor = 0;

            // Angles of zero or below give a K-factor of 0.
            if (!(Angle <= 0))
            {
                // Tight bends with ratio under 1 use a fixed angle table; wider bends, or angles
                // over 180, scale the 90-degree multiplier.
                if (C < 1 && Angle <= 180)
                {
                    if (Angle <= 45)
                    {
                        KFactor = LinearInterpolation(0, 0.0, 45, 16, Angle) * ff;
                    }
                    else if (Angle > 45 && Angle <= 90)
                    {
                        KFactor = LinearInterpolation(45, 16, 90, 30, Angle) * ff;
                    }
                    else
                    {
                        KFactor = LinearInterpolation(90, 30, 180, 50, Angle) * ff;
                    }
                }
                else
                {
                    // The multiplier already includes ff, and at Angle 90 the next formula reduces
                    // to this value.
                    double MultiplierValue = Crane.MultiplierFor90DegreePipeBend(C) * ff;

                    // Example: ratio 2 and Angle 180 give a multiplier of 12·ff, so K = (π/4·ff·2
                    // + 6·ff) + 12·ff ≈ 19.57·ff.
                    KFactor = (Angle / 90 - 1) * (Math.PI / 4 * ff * C + 0.5 * MultiplierValue) + MultiplierValue;
                }
            }

            return KFactor;
        }

        /// <summary>
        /// Gets the K-Factor for mitre bend based on it's friction factor based on the pipe's diameter and bend's angle.
        /// </summary>
        /// <param name="Diameter">Pipe diameter.</param>
        /// <param name="Angle">Bend angle.</param>
        /// <returns>K-Factor for mitre bend</returns>
        public static double KFactorForMitreBend(double Diameter, double Angle)
        {
            double ff = FrictionFactorInTurbulenceZone(Diameter);
            double KFactor = 0.0;
            if (Angle == 0)
            {
                // This is the value the 0–15 interpolation also gives at 0.
                KFactor = 2 * ff;
            }
            else if (Angle <= 15)
            {
                // Negative angles also land here and extrapolate below 2·ff.
                KFactor = LinearInterpolation(0, 2, 15, 4, Angle) * ff;
            }
            else if (Angle > 15 && Angle <= 30)
            {
                KFactor = LinearInterpolation(15, 4, 30, 8, Angle) * ff;
            }
            else if (Angle > 30 && Angle <= 45)
            {
                KFactor = LinearInterpolation(30, 8, 45, 15, Angle) * ff;
            }
            else if (Angle > 45 && Angle <= 60)
            {
                KFactor = LinearInterpolation(45, 15, 60, 25, Angle) * ff;
            }
            else if (Angle > 60 && Angle <= 75)
            {
                KFactor = LinearInterpolation(60, 25, 75, 40, Angle) * ff;
            }
            else if (Angle > 75 && Angle <= 90)
            {
                KFactor = LinearInterpolation(75, 40, 90, 60, Angle) * ff;
            }
            else
            {
                // Above 90 degrees, each extra 90 degrees adds 20·ff; Angle 180 gives 80·ff, and
                // the value matches the table at 90.
                KFactor = (60 + (Angle / 90 - 1) * 20) * ff;
            }
            return KFactor;
        }

        /// <summary>
        /// Applies a linear interpolation between two values.
        /// </summary>
        /// <param name="X0">Coordinate 0 for X.</param>
        /// <param name="Y0">Coordinate 0 for Y.</param>
        /// <param name="X1">Coordinate 1 for X.</param>
        /// <param name="Y1">Coordinate 1 for Y.</param>
        /// <param name="X">X value to interpolate.</param>
        /// <returns>System.Double value that is the result of the linear interpolation.</returns>
        private static double LinearInterpolation(double X0, double Y0, double X1, double Y1, double X)
        {
            // Values of X outside [X0, X1] are extrapolated; X0 equal to X1 divides by zero.
            return Y0 + ((Y1 - Y0) * (X - X0) / (X1 - X0));
        }

        /// <summary>
        /// Calculates Crane's homogeneous density.
        /// </summary>
        /// <param name="DensityL">Density for liquid phase.</param>
        /// <param name="DensityG">Density for gas phase.</param>
        /// <param name="Quality">Quality factor.</param>
        /// <returns>Crane's homogeneous density</returns>
        public static double CalculateHomogeneousEquivalentDensity(double DensityL, double DensityG, double Quality)
        {
            // This is the mass-weighted mean of the specific volumes, inverted. Quality 0 gives
            // DensityL and 1 gives DensityG; DensityL 1000, DensityG 10 and Quality 0.5 give
            // 1/(0.0005 + 0.05) ≈ 19.8.
            return 1 / ((1 - Quality) / DensityL + Quality / DensityG);
        }

        /// <summary>
        /// Calculates Crane's homogeneous density.
        /// </summary>
        /// <param name="stream">IFlowStream to use that has the flash valid for the time frame of operation.</param>
        /// <returns>Crane's homogeneous density</returns>
        public static double CalculateHomogeneousEquivalentDensity(IFlowStream stream)
        {
            double ReturnDensity = 0.0;

            if (stream.NumberOfPhases < 2)
            {
                // With a single phase, that phase's density is used directly.
                ReturnDensity = stream.GetPhaseByID(1).Density.Value;
            }
            else
            {
                if ((stream.GetPhaseByType(PhaseType.Gas) == null))
                {
                    // Several phases with no gas phase use the combined liquid density.
                    ReturnDensity = stream.CombinedLiquidPhase.Density.Value;
                }
                else
                {
                    // The gas mass fraction serves as the quality.
                    ReturnDensity =
                                   CalculateHomogeneousEquivalentDensity
                                   (
                                       stream.CombinedLiquidPhase.Density.Value,
                                       stream.GetPhaseByType(PhaseType.Gas).Density.Value,
                                       stream.GetPhaseByType(PhaseType.Gas).MassFraction.Value
                                   );
                }
            }


            return ReturnDensity;
        }

        /// <summary>
        /// Gets first form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 1.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>First form of K-factor</returns>
        public static double KFactorFormula1(double DiamRatio, double K1, double Angle)
        {
            double ret = 0.0;

            if (K1 > 0)
            {
                // A positive K1 takes precedence over Angle, and it is divided by DiamRatio⁴; a
                // DiamRatio of 0 gives infinity.
                ret = K1 / Math.Pow(DiamRatio, 4);
            }
            else if (Angle > 0)
            {
                // Angle is in degrees, and the sine is taken of half the angle.
                ret = 0.8 * Math.Sin(0.5 * Angle * Math.PI / 180) * (1 - DiamRatio * DiamRatio) / Math.Pow(DiamRatio, 4);
            }
            else
            {
                // With neither a positive K1 nor a positive angle, a message is written and 0 is
                // returned.
                System.Console.WriteLine(AHResources.Resources.NeedsRatioOrAngle);
            }

            return ret;
        }

        /// <summary>
        /// Gets second form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 2.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Second form of K-factor</returns>
        public static double KFactorFormula2(double DiamRatio, double K1, double Angle)
        {
            double ret = 0.0;

            if (K1 > 0)
            {
                ret = K1 / Math.Pow(DiamRatio, 4);
            }
            else if (Angle > 0)
            {
                ret = 0.5 * Math.Sqrt(Math.Sin(0.5 * Angle * Math.PI / 180)) * (1 - DiamRatio * DiamRatio) / Math.Pow(DiamRatio, 4);
            }
            else
            {
                System.Console.WriteLine(AHResources.Resources.NeedsRatioOrAngle);
            }

            return ret;
        }

        /// <summary>
        /// Gets third form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 3.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Third form of K-factor</returns>
        public static double KFactorFormula3(double DiamRatio, double K1, double Angle)
        {
            double ret = 0.0;

            if (K1 > 0)
            {
                ret = K1 / Math.Pow(DiamRatio, 4);
            }
            else if (Angle > 0)
            {
                ret = 2.6 * Math.Sin(0.5 * Angle * Math.PI / 180) * Math.Pow(1 - DiamRatio * DiamRatio, 2) / Math.Pow(DiamRatio, 4);
            }
            else
            {
                System.Console.WriteLine(AHResources.Resources.NeedsRatioOrAngle);
            }

            return ret;
        }

        /// <summary>
        /// Gets fourth form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 4.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Fourth form of K-factor</returns>
        public static double KFactorFormula4(double DiamRatio, double K1, double Angle)
        {
            double ret = 0.0;

            if (K1 > 0)
            {
                ret = K1 / Math.Pow(DiamRatio, 4);
            }
            else if (Angle > 0)
            {
                // Angle only selects this branch; the value does not depend on it.
                ret = Math.Pow(1 - DiamRatio * DiamRatio, 2) / Math.Pow(DiamRatio, 4);
            }
            else
            {
                System.Console.WriteLine(AHResources.Resources.NeedsRatioOrAngle);
            }

            return ret;
        }

        /// <summary>
        /// Gets fifth form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 5.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Fifth form of K-factor</returns>
        public static double KFactorFormula5(double DiamRatio, double K1, double Angle)
        {
            // K1 is added directly and the sub-formulas are called with K1 = 0, so their angle
            // terms always apply, and a non-positive Angle makes each of them print its message
            // and contribute 0.
            return K1 / Math.Pow(DiamRatio, 4) + KFactorFormula1(DiamRatio, 0.0, Angle) + KFactorFormula3(DiamRatio, 0.0, Angle);
        }

        /// <summary>
        /// Gets sixth form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 6.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Sixth form of K-factor</returns>
        public static double KFactorFormula6(double DiamRatio, double K1, double Angle)
        {
            return K1 / Math.Pow(DiamRatio, 4) + KFactorFormula2(DiamRatio, 0.0, Angle) + KFactorFormula4(DiamRatio, 0.0, Angle);
        }

        /// <summary>
        /// Gets seventh form of K-factor.
        /// </summary>
        /// <param name="DiamRatio">Diameter ratio.</param>
        /// <param name="K1">K factor for formula 7.</param>
        /// <param name="Angle">Angle used to calculate resulting K-Factor.</param>
        /// <returns>Seventh form of K-factor</returns>
        public static double KFactorFormula7(double DiamRatio, double K1, double Angle)
        {
            double ret = 0.0;

            // Only an angle of exactly 180 uses the Formula 6 sum; any other angle uses the closed
            // form below.
            if (Angle == 180)
            {
                ret = K1 / Math.Pow(DiamRatio, 4) + KFactorFormula2(DiamRatio, 0.0, Angle) + KFactorFormula4(DiamRatio, 0.0, Angle);
            }
            else
            {
                ret = (K1 + DiamRatio * (0.5 * (1 - DiamRatio * DiamRatio) + Math.Pow((1 - DiamRatio * DiamRatio), 2))) / Math.Pow(DiamRatio, 4);
            }

            return ret;
        }

        /// <summary>
        /// Gets the K-factor for flush inlet.
        /// </summary>
        /// <param name="RDRatio">Radius to diameter ratio.</param>
        /// <returns>K-factor for flush inlet</returns>
        public static double KFactorForFlushInlet(double RDRatio)
        {
            double ret = 0.0;

            // This is the same 0.5 that the first interpolation segment gives at 0; negative
            // ratios extrapolate above 0.5 in the next branch.
            if (RDRatio == 0)
            {
                ret = 0.5;
            }
            else if (RDRatio <= 0.02)
            {
                ret = LinearInterpolation(0.0, 0.5, 0.02, 0.28, RDRatio);
            }
            else if (RDRatio <= 0.04)
            {
                ret = LinearInterpolation(0.02, 0.28, 0.04, 0.24, RDRatio);
            }
            else if (RDRatio <= 0.06)
            {
                ret = LinearInterpolation(0.04, 0.24, 0.06, 0.15, RDRatio);
            }
            else if (RDRatio <= 0.1)
            {
                ret = LinearInterpolation(0.06, 0.15, 0.1, 0.09, RDRatio);
            }
            else if (RDRatio <= 0.15)
            {
                ret = LinearInterpolation(0.1, 0.09, 0.15, 0.04, RDRatio);
            }
            else
            {
                // Ratios above 0.15 are held at 0.04.
                ret = 0.04;
            }

            return ret;
        }

        /// <summary>
        /// Gets the K-factor for orifice.
        /// </summary>
        /// <param name="PipeDiam">Input, the pipe diameter.</param>
        /// <param name="ThroatDiam">Input, the throat's diameter.</param>
        /// <param name="PlateThickness">Input, the plate's thickness.</param>
        /// <returns>K-factor for orifice</returns>
        public static double KFactorForOrifice(double PipeDiam, double ThroatDiam, double PlateThickness)
        {
            // b is the square of the throat-to-pipe diameter ratio.
            double b = ThroatDiam * ThroatDiam / PipeDiam / PipeDiam;

            // Example: a diameter ratio of 0.5 gives b = 0.25 and K ≈ ((0.75 + 0.707·0.898)/0.25)²
            // ≈ 30.7.
            return Math.Pow((1 - b + 0.707 * Math.Pow(1 - b, 0.375)) / b, 2);
        }

        /// <summary>
        /// Calculates the sonic velocity for a flow stream.
        /// </summary>
        /// <param name="stream">Reference to a Flow Stream </param>
        /// <param name="pIPPP">Reference to an IPhysicalPropertyPackage</param>
        /// <returns>Sonic velocity of the stream</returns>
        public static Double SonicVelocity(IFlowStream stream, IPhysicalPropertyPackage pIPPP)
        {
          // Every path that returns assigns a value, so this initial value is never returned.
          Double Sonicvelocity = RealValue.FEMPTY;

          IPhase phase = stream.GetPhaseByID(0);
          Double Pressure = phase.Pressure.Value;
          Double rho1 = phase.Density.Value;
          Double rho2;
          Double Temperature = phase.Temperature.Value;
          Double dP;
          // Setting up the small delta in pressure
          if (stream.NumberOfPhases < 2)
          {
            dP = 100;
          }
          else
          {
            dP = -100;
          }
          // The reflashes below change the stream they are given, so they run on a clone and the
          // caller's stream keeps its original state.
          IFlowStream flowstream = (IFlowStream)stream.Clone();

          try
          {
            FlashCalculationLevelEnum origlevel = pIPPP.FlashLevel;
            // The flash level is switched to Thermal for the perturbation flashes, and the
            // caller's level is restored before the result is returned.
            pIPPP.FlashLevel = FlashCalculationLevelEnum.Thermal;
            // Single-phase streams use finite differences at constant pressure and temperature;
            // multi-phase streams use one isentropic flash.
            if (flowstream.NumberOfPhases < 2)
            {
              // Increasing temperature by a small amount, rho2 should then be rho1 minus some small amount
              pIPPP.ReflashStreamWithSameComposition(flowstream, FlashType.ConstPT, Pressure, Temperature + 0.1);
              rho2 = flowstream.GetPhaseByID(0).Density.Value;
              // (dv/dT)² is taken from a 0.1 temperature step, using specific volumes 1/rho.
              Double dvdTSquared = Math.Pow((1 / rho2 - 1 / rho1) / 0.1, 2);
              pIPPP.ReflashStreamWithSameComposition(flowstream, FlashType.ConstPT, Pressure + dP, Temperature);
              rho2 = flowstream.GetPhaseByID(0).Density.Value;
              // The reciprocal of (dp/dv)·(dv/dT)² has the opposite sign to dp/dv, which is
              // normally negative, so Cv comes out below Cp and the ratio Cp/Cv becomes the
              // heat-capacity ratio applied to dp/drho.
              double dpdv = dP / (1 / rho2 - 1 / rho1);
              double Cv = phase.Cp.Value + dvdTSquared / dpdv;
              double dpdrho = dP / (rho2 - rho1);
              Sonicvelocity = Math.Sqrt(phase.Cp.Value / Cv * dpdrho);
            }
            else
            {
              // Entropy should be constant for adiabatic flows
              Double Entropy = phase.Entropy.Value;
              pIPPP.ReflashStreamWithSameComposition(flowstream, FlashType.ConstPSbar, Pressure + dP, Entropy);
              rho2 = flowstream.GetPhaseByID(0).Density.Value;

              // If the density does not change, the next division would be by zero, so the
              // velocity is reported as 0.
              if (Math.Abs(rho1 - rho2) < 1e-10)
              {
                Sonicvelocity = 0;
              }
              else
              {
                // dP is -100 here, and the absolute value keeps the square root real whatever sign
                // the density change has.
                Sonicvelocity = Math.Sqrt(Math.Abs(dP / (rho2 - rho1)));
              }
            }
            pIPPP.FlashLevel = origlevel;

            return Sonicvelocity;
          }
          catch (Exception exc)
          {
            // Any failure is rethrown with the resource message, and the original exception is
            // kept as the inner exception.
            throw new Exception(AHResources.Resources.CantGetSonicVelocity, exc);
          }
        }

        /// <summary>
        /// calculates and returns the homogeneous viscosity for the provided quality and gas / liquid viscosities.
        /// </summary>
        /// <param name="quality">System Quality Factor</param>
        /// <param name="VisL">Viscosity of Liquid Phase</param>
        /// <param name="VisG">Viscosity of Gas Phase</param>
        /// <returns>Homogeneous viscosity in centipoise</returns>
        public static double HomogeneousViscosity(double quality, double VisL, double VisG)
        {
            // This is the quality-weighted harmonic mean, so quality 0 gives VisL and quality 1
            // gives VisG.
            return 1 / (quality / VisG + (1 - quality) / VisL);
        }

    }
}
