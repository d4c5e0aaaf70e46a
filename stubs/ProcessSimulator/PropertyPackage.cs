// Stand-in for a process simulator's thermodynamic property package: flashes the stand-in's flow streams.
using System;
using BelneLia.Hydraulics;
using BelneLia.Hydraulics.PropertyUtilities;

namespace ProcessSimulator
{
    /// <summary>
    /// Property package that flashes a FlowStream at a new pressure and temperature or entropy.
    /// </summary>
    public class PropertyPackage : IPhysicalPropertyPackage
    {
        /// <summary>
        /// Gets or sets the level of the flash calculations.
        /// </summary>
        public FlashCalculationLevelEnum FlashLevel { get; set; }

        /// <summary>
        /// Flashes the stream again at a new state.
        /// </summary>
        /// <param name="stream">A FlowStream.</param>
        /// <param name="Type">Type of flash.</param>
        /// <param name="Value1">Pressure, Pa.</param>
        /// <param name="Value2">Temperature for ConstPT, K; entropy for ConstPSbar, J/(kg K).</param>
        public void ReflashStreamWithSameComposition(IFlowStream stream, FlashType Type, double Value1, double Value2)
        {
            FlowStream Stream = (FlowStream)stream;

            if (Type == FlashType.ConstPT)
            {
                Stream.SetState(Value1, Value2);
            }
            else
            {
                // The entropy is cp ln(T / T0) plus its value at T0, so T = T0 exp((S - S(T0)) / cp).
                Stream.SetState(Value1, Phase.T0);
                IPhase Whole = Stream.GetPhaseByID(0);
                Stream.SetState(Value1, Phase.T0 * Math.Exp((Value2 - Whole.Entropy.Value) / Whole.Cp.Value));
            }
        }
    }
}
