/*
 * Serializable output of one scaling run, filled by Calculations. It carries the error state,
 * scaled injection volume, flow and run time, and column and system pressures for both columns. It
 * also holds the scaled gradient profile and the original gradient's calculated segments.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.ServiceModel;
using Talrelor.ColumnCalculator.Solvents;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class Results
    {
        ErrorType error;
        Double runTime;
        Double injectionVolume;
        Double originalColumnPressure;
        Double originalSystemPressure;
        Double targetColumnPressure;
        Double targetSystemPressure;
        Double scaledFlowRate;
        GradientParameters gradientProfile;
        List<CalculatedSegment> calculatedSegmentsForOriginal;
        List<String> debugInfo;

        /// <summary>
        /// Calculations sets MULTIPLE_ORGANICS in its constructor. Both column pressures then
        /// become NaN, and the system pressures are left unset.
        /// </summary>
        [DataMember]
        public ErrorType Error
        {
            get { return error; }
            set { error = value; }
        }
        [DataMember]
        public Double RunTime
        {
            get { return runTime; }
            set { runTime = value; }
        }

        [DataMember]
        public Double InjectionVolume
        {
            get { return injectionVolume; }
            set { injectionVolume = value; }
        }

        /// <summary>
        /// NaN when more than one organic line is in use or no organic solvent is found.
        /// </summary>
        [DataMember]
        public Double OriginalColumnPressure
        {
            get { return originalColumnPressure; }
            set { originalColumnPressure = value; }
        }

        [DataMember]
        public Double OriginalSystemPressure
        {
            get { return originalSystemPressure; }
            set { originalSystemPressure = value; }
        }

        [DataMember]
        public Double TargetColumnPressure
        {
            get { return targetColumnPressure; }
            set { targetColumnPressure = value; }
        }

        [DataMember]
        public Double TargetSystemPressure
        {
            get { return targetSystemPressure; }
            set { targetSystemPressure = value; }
        }

        /// <summary>
        /// Filled on every completed run, even when the user's own target flow drives the other
        /// results.
        /// </summary>
        [DataMember]
        public Double ScaledFlowRate
        {
            get { return scaledFlowRate; }
            set { scaledFlowRate = value; }
        }

        /// <summary>
        /// Keeps its earlier value when the original profile has null or no entries.
        /// </summary>
        [DataMember]
        public GradientParameters GradientProfile
        {
            get { return gradientProfile; }
            set { gradientProfile = value; }
        }

        /// <summary>
        /// Describes the original gradient before any compensation moves its times.
        /// </summary>
        [DataMember]
        public List<CalculatedSegment> CalculatedSegmentsForOriginal
        {
            get { return calculatedSegmentsForOriginal; }
            set { calculatedSegmentsForOriginal = value; }
        }

        [DataMember]
        public List<String> DebugInfo
        {
            get { return debugInfo; }
            set { debugInfo = value; }
        }
    }
}
