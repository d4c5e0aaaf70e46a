/*
 * Checks the stream-based Crane methods on FlowStream, Phase and PropertyPackage objects.
 * Homogeneous density is tested for one gas, a gas with a liquid and two liquids, and sonic
 * velocity for a pure gas, a gas with a liquid, liquids only and a stream whose flash fails.
 */
using System;
using BelneLia.Hydraulics.CraneMethodLib;
using ProcessSimulator;
using Xunit;

namespace CraneMethodLib.Tests
{
    public class StreamTests
    {
        [Fact]
        public void HomogeneousDensityOfStream()
        {
            // The ideal-gas density at 101325 Pa and 300 K is about 1.178 kg/m3. The mixed
            // expectations are then 1 / (0.9 / 1000 + 0.1 / 1.178), about 11.66, and 1 / (0.5 /
            // 1000 + 0.5 / 800), about 888.9.
            double GasDensity = 101325 * 0.029 / (Phase.R * 300);
            Assert.Equal(GasDensity, Crane.CalculateHomogeneousEquivalentDensity(
                new FlowStream(101325, 300, Phase.Gas(1, 0.029, 1005))), 9);
            Assert.Equal(1 / (0.9 / 1000 + 0.1 / GasDensity), Crane.CalculateHomogeneousEquivalentDensity(
                new FlowStream(101325, 300, Phase.Gas(0.1, 0.029, 1005), Phase.Liquid(0.9, 1000, 4000))), 9);
            Assert.Equal(1 / (0.5 / 1000 + 0.5 / 800), Crane.CalculateHomogeneousEquivalentDensity(
                new FlowStream(101325, 300, Phase.Liquid(0.5, 1000, 4000), Phase.Liquid(0.5, 800, 2000))), 9);
        }

        [Fact]
        public void SonicVelocityOfGas()
        {
            // Cv comes to Cp and dP / drho at constant temperature to R T / M.
            FlowStream Stream = new FlowStream(101325, 300, Phase.Gas(1, 0.029, 1005));
            Assert.Equal(Math.Sqrt(Phase.R * 300 / 0.029), Crane.SonicVelocity(Stream, new PropertyPackage()), 3);
        }

        [Fact]
        public void SonicVelocityOfGasAndLiquidLeavesStreamAsItWas()
        {
            // At constant entropy T goes as P^k, k = xg R / (M cp) = 0.1 R / (0.029 * 3700);
            // rho = 1 / (xg R T / (M P) + xl / rhoL) from 1e5 Pa and 300 K to 99900 Pa: sqrt(100 / 0.0112987).
            FlowStream Stream = new FlowStream(1e5, 300, Phase.Gas(0.1, 0.029, 1000), Phase.Liquid(0.9, 1000, 4000));
            Assert.Equal(94.077, Crane.SonicVelocity(Stream, new PropertyPackage()), 3);
            // Checks that the caller's stream is back at 1e5 Pa and 300 K, so the reflash must not
            // be left on the stream that was passed in.
            Assert.Equal(1e5, Stream.GetPhaseByID(0).Pressure.Value);
            Assert.Equal(300, Stream.GetPhaseByID(0).Temperature.Value);
        }

        [Fact]
        public void SonicVelocityOfLiquidsIsZero()
        {
            FlowStream Stream = new FlowStream(1e5, 300, Phase.Liquid(0.5, 1000, 4000), Phase.Liquid(0.5, 800, 2000));
            Assert.Equal(0, Crane.SonicVelocity(Stream, new PropertyPackage()));
        }

        [Fact]
        public void SonicVelocityWhenFlashFails()
        {
            // The constructor accepts 50 Pa. If the reflash lowers the pressure by 100 Pa, as
            // traced in the test above, SetState gets a pressure not above 0 and throws
            // ArgumentOutOfRangeException.
            FlowStream Stream = new FlowStream(50, 300, Phase.Gas(0.1, 0.029, 1000), Phase.Liquid(0.9, 1000, 4000));
            // Assert.Throws matches the exact type, so the wrapping exception must be a plain
            // Exception and not a subclass.
            Exception Error = Assert.Throws<Exception>(() => Crane.SonicVelocity(Stream, new PropertyPackage()));
            Assert.Equal("Can't get the sonic velocity: the flash of the stream failed.", Error.Message);
            Assert.IsType<ArgumentOutOfRangeException>(Error.InnerException);
        }
    }
}
