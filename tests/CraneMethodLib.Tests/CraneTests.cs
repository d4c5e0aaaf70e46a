/*
 * Checks the Crane methods against values worked by hand. These cover the friction factor in each
 * flow zone, the tabled bend multipliers and flush inlet K values, bend and mitre K factors as
 * multiples of the turbulent friction factor Ff, the contraction and enlargement formulas at one
 * diameter ratio, and the orifice, density and viscosity results. Every K factor is for a 0.1 m
 * pipe, so all bend expectations scale with the one Ff constant.
 */
using System;
using System.IO;
using BelneLia.Hydraulics.CraneMethodLib;
using Xunit;

namespace CraneMethodLib.Tests
{
    public class CraneTests
    {
        // Turbulent friction factor of a 0.1 m pipe: 0.05 mm roughness, relative roughness 0.0005, worked from the formula.
        private const double Ff = 0.016693;

        /// <summary>
        /// At Re 3000 the expected value is (0.032 + 0.016693) / 2 = 0.0243465, on the straight
        /// line from the laminar value at 2000 to Ff at 4000.
        /// </summary>
        [Theory]
        [InlineData(1000, 0.064)]             // laminar: 64 / Re
        [InlineData(3000, (0.032 + Ff) / 2)]  // transition: halfway from 0.032 at 2000 to Ff at 4000
        [InlineData(100000, Ff)]              // turbulent
        public void FrictionFactorByZone(double Re, double Expected)
        {
            Assert.Equal(Expected, Crane.FrictionFactor(Re, 0.1), 5);
        }

        [Theory]
        [InlineData(0.5, 25.0)]
        [InlineData(1.25, 17.0)]
        [InlineData(1.75, 13.0)]
        [InlineData(2.5, 12.0)]
        [InlineData(3.5, 13.0)]
        [InlineData(5.0, 15.5)]
        [InlineData(18.0, 46.0)]
        [InlineData(25.0, 50.0)]
        public void MultiplierFor90DegreeBendFollowsTable(double RadiusToDiameterRatio, double Expected)
        {
            Assert.Equal(Expected, Crane.MultiplierFor90DegreePipeBend(RadiusToDiameterRatio), 9);
        }

        /// <summary>
        /// The third value is a multiple of Ff. For r/d below 1 (radius 0.05 in a 0.1 m pipe), the
        /// rows rise linearly from 0 to 16 up to 45 degrees and from 16 to 30 up to 90 degrees,
        /// then by 20 per 90 degrees beyond. At 60 degrees that gives 16 + 14 × 15 / 45, about
        /// 20.667.
        /// </summary>
        [Theory]
        [InlineData(0.05, 30, 16.0 * 30 / 45)]          // r/d below 1, up to 45 degrees
        [InlineData(0.05, 60, 16 + 14.0 * 15 / 45)]     // r/d below 1, 45 to 90 degrees
        [InlineData(0.05, 120, 30 + 20.0 * 30 / 90)]    // r/d below 1, beyond 90 degrees
        [InlineData(0.3, 90, 12.0)]                     // r/d 3: multiplier 12
        [InlineData(0.3, 180, 12 + 3 * Math.PI / 4 + 6)] // (180 / 90 - 1) * (pi / 4 * 3 + 0.5 * 12) + 12
        [InlineData(0.3, 0, 0.0)]
        public void KFactorForPipeBendInFrictionFactors(double Radius, double Angle, double Multiple)
        {
            Assert.Equal(Multiple * Ff, Crane.KFactorForPipeBend(0.1, Radius, Angle), 5);
        }

        /// <summary>
        /// At 90 degrees the mitre bend is expected at 60 Ff, about 1.0016, and at 30 degrees at 8
        /// Ff, about 0.1335.
        /// </summary>
        [Theory]
        [InlineData(0, 2.0)]
        [InlineData(30, 8.0)]
        [InlineData(90, 60.0)]
        [InlineData(120, 60 + 20.0 / 3)]
        public void KFactorForMitreBendInFrictionFactors(double Angle, double Multiple)
        {
            Assert.Equal(Multiple * Ff, Crane.KFactorForMitreBend(0.1, Angle), 5);
        }

        [Fact]
        public void KFactorFormulasForContractionsAndEnlargements()
        {
            // Diameter ratio 0.5: ratio^4 = 0.0625, 1 - ratio^2 = 0.75; Angle in degrees, sin(Angle / 2) = 0.5.
            double Angle = 60;

            Assert.Equal(1.6, Crane.KFactorFormula1(0.5, 0.1, Angle), 9);
            Assert.Equal(1.6, Crane.KFactorFormula4(0.5, 0.1, Angle), 9);
            Assert.Equal(4.8, Crane.KFactorFormula1(0.5, 0.0, Angle), 9);
            Assert.Equal(3 * Math.Sqrt(2), Crane.KFactorFormula2(0.5, 0.0, Angle), 9);
            Assert.Equal(11.7, Crane.KFactorFormula3(0.5, 0.0, Angle), 9);
            Assert.Equal(9.0, Crane.KFactorFormula4(0.5, 0.0, Angle), 9);
            // Formula 5 is expected to be the sum of formula 1 with K1 0.1 and the K1-free values
            // of formulas 1 and 3, 18.1 in all, and formula 6 likewise sums 1.6, formula 2 and
            // formula 4.
            Assert.Equal(1.6 + 4.8 + 11.7, Crane.KFactorFormula5(0.5, 0.1, Angle), 9);
            Assert.Equal(1.6 + 3 * Math.Sqrt(2) + 9, Crane.KFactorFormula6(0.5, 0.1, Angle), 9);
            // 0.375 is 0.5 × 0.75 and 0.5625 is 0.75 × 0.75, so the expected value is (0.1 +
            // 0.46875) / 0.0625 = 9.1.
            Assert.Equal((0.1 + 0.5 * (0.375 + 0.5625)) / 0.0625, Crane.KFactorFormula7(0.5, 0.1, Angle), 9);
            // At 180 the formula 2 term is 6 * sqrt(sin(90)) = 6.
            Assert.Equal(1.6 + 6 + 9, Crane.KFactorFormula7(0.5, 0.1, 180), 9);
        }

        [Fact]
        public void KFactorFormulaWithoutK1OrAnglePrintsNeedsRatioOrAngle()
        {
            // Console output is swapped for a StringWriter to capture the message, and it is
            // restored in finally so that a failed assert does not leave the console redirected.
            TextWriter Original = Console.Out;
            StringWriter Output = new StringWriter();
            Console.SetOut(Output);
            try
            {
                // With K1 0 and angle 0, the formula is expected to return 0 and print the message
                // rather than throw.
                Assert.Equal(0.0, Crane.KFactorFormula3(0.5, 0.0, 0.0));
            }
            finally
            {
                Console.SetOut(Original);
            }
            Assert.Contains("A K1 factor or an angle is needed to get the K-factor.", Output.ToString());
        }

        [Theory]
        [InlineData(0.0, 0.5)]
        [InlineData(0.01, 0.39)]
        [InlineData(0.03, 0.26)]
        [InlineData(0.05, 0.195)]
        [InlineData(0.08, 0.12)]
        [InlineData(0.12, 0.07)]
        [InlineData(0.2, 0.04)]
        public void KFactorForFlushInletFollowsTable(double RDRatio, double Expected)
        {
            Assert.Equal(Expected, Crane.KFactorForFlushInlet(RDRatio), 9);
        }

        [Fact]
        public void KFactorForOrifice()
        {
            // Area ratio 0.25: ((0.75 + 0.707 * 0.75^0.375) / 0.25)^2
            Assert.Equal(30.6782, Crane.KFactorForOrifice(0.1, 0.05, 0.003), 4);
        }

        [Fact]
        public void HomogeneousDensity()
        {
            // 1 / (0.5 / 1000 + 0.5 / 10) = 1 / 0.0505, about 19.80 kg/m3.
            Assert.Equal(1 / 0.0505, Crane.CalculateHomogeneousEquivalentDensity(1000, 10, 0.5), 9);
        }

        [Fact]
        public void HomogeneousViscosity()
        {
            // The expected value is 1 / (0.5 / 1 + 0.5 / 0.01) = 1 / 50.5, about 0.0198 cP.
            Assert.Equal(1 / 50.5, Crane.HomogeneousViscosity(0.5, 1.0, 0.01), 9);
        }
    }
}
