/*
 * Prints one result from each of several Crane methods to the console. It starts with plain
 * numbers for a 0.1 m pipe, then uses an air and water stream built from the process-simulator
 * classes, and the sonic velocity call for that stream also gets a PropertyPackage to flash it
 * with.
 */
using System;
using BelneLia.Hydraulics.CraneMethodLib;
using ProcessSimulator;

namespace CraneExample
{
    /// <summary>
    /// Prints the results of the Crane methods for a 0.1 m pipe and an air and water stream.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Re 1500 is in the laminar zone, where the tests expect 64 / Re, about 0.04267.
            Console.WriteLine("Friction factor, Re 1500:            {0:F5}", Crane.FrictionFactor(1500, 0.1));
            // Re 100000 is turbulent, where the tests expect the pipe's turbulent friction factor,
            // about 0.01669.
            Console.WriteLine("Friction factor, Re 100000:          {0:F5}", Crane.FrictionFactor(100000, 0.1));
            // The tests expect 12 friction factors for r/d 3 at 90 degrees, about 0.2003.
            Console.WriteLine("K, 90 degree bend, r/d 3:            {0:F4}", Crane.KFactorForPipeBend(0.1, 0.3, 90));
            Console.WriteLine("K, 45 degree mitre bend:             {0:F4}", Crane.KFactorForMitreBend(0.1, 45));
            Console.WriteLine("K, contraction, ratio 0.5, K1 0.1:   {0:F4}", Crane.KFactorFormula1(0.5, 0.1, 0));
            Console.WriteLine("K, sudden enlargement, ratio 0.5:    {0:F4}", Crane.KFactorFormula4(0.5, 0, 180));
            Console.WriteLine("K, flush inlet, r/d 0.05:            {0:F4}", Crane.KFactorForFlushInlet(0.05));
            Console.WriteLine("K, orifice 0.05 m in 0.1 m pipe:     {0:F4}", Crane.KFactorForOrifice(0.1, 0.05, 0.003));
            Console.WriteLine("Homogeneous density, kg/m3:          {0:F3}", Crane.CalculateHomogeneousEquivalentDensity(1000, 10, 0.5));
            Console.WriteLine("Homogeneous viscosity, cP:           {0:F5}", Crane.HomogeneousViscosity(0.5, 1.0, 0.01));

            // Air and water at 1 bar and 300 K, 10 % air by mass, in the stand-in process simulator.
            FlowStream Stream = new FlowStream(1e5, 300, Phase.Gas(0.1, 0.029, 1005), Phase.Liquid(0.9, 997, 4180));
            // The gas density is 1e5 × 0.029 / (R × 300), about 1.163 kg/m3, so the mass-weighted
            // mix 1 / (0.1 / 1.163 + 0.9 / 997) prints about 11.51.
            Console.WriteLine("Stream homogeneous density, kg/m3:   {0:F3}", Crane.CalculateHomogeneousEquivalentDensity(Stream));
            Console.WriteLine("Stream sonic velocity, m/s:          {0:F2}", Crane.SonicVelocity(Stream, new PropertyPackage()));
        }
    }
}
