/*
 * Reads organic composition from a gradient profile. Initialize must run first: it picks the
 * organic solvent line, and later lookups read that line's composition column. Those lookups are
 * the composition change between entries, the starting hold time and the maximum viscosity. The
 * profile is held by reference, so later calls see changes made to its entries.
 */
using System;
using System.Linq;

using Talrelor.ColumnCalculator.Services.Models;
using Talrelor.ColumnCalculator.Solvents;


namespace Talrelor.ColumnCalculator.Services
{
    class GradientNavigator
    {
        /// <summary>
        /// Set by Initialize. When it is empty, FindMaxViscosity falls back to the library's first
        /// organic solvent.
        /// </summary>
        String OrganicSolventName;
        GradientParameters gp;
        SolventLibrary SolventLib;

        internal GradientNavigator(GradientParameters gp, SolventLibrary SolventLib)
        {
            this.SolventLib = SolventLib;
            this.gp = gp;
        }

        /// <summary>
        /// True for zero or one organic lines. False for more, which Calculations reports as
        /// MULTIPLE_ORGANICS.
        /// </summary>
        internal Boolean Initialize()
        {
            //It returns the total number of organic lines in the gradient parameter, 
            // AND sets the OrganicSolventName field.
            if (GetOrganicSolventLine(out OrganicSolventName) <= 1)
                return true;

            return false;
        }

        /// <summary>
        /// Example: entry 1 at 20% after entry 0 at 5% gives 15. A falling organic share gives a
        /// negative value.
        /// </summary>
        internal Double GetDeltaOrganic(Int32 entryIdx)
        {
            //Return 0 if there is no delta organic.
            if (entryIdx <= 0)
                return 0.0;

            var org1 = GetOrganicComposition(gp.Entries[entryIdx]);
            var org0 = GetOrganicComposition(gp.Entries[entryIdx - 1]);
            var deltaOrg = org1 - org0;

            return deltaOrg;
        }

        /// <summary>
        /// Sorts a copy by time and compares the two earliest entries; equal organic means the
        /// gradient opens with a hold. Example: 5% at 0 and 5% at 1.5 give 1.5. Different
        /// compositions, or fewer than two entries, give 0.
        /// </summary>
        internal Double GetGradientHoldTime()
        {
            var holdTime = 0.0;
            if (gp.Entries.Count > 1)
            {
                var orderedList = gp.Entries.OrderBy(x => x.Time).ToList();
                var ge0 = orderedList[0];
                var ge1 = orderedList[1];
                var org0 = GetOrganicComposition(ge0);
                var org1 = GetOrganicComposition(ge1);
                if (org0 == org1)
                    holdTime = ge1.Time - ge0.Time;
            }
            return holdTime;
        }

        /// <summary>
        /// Checks lines A to D in order and returns the column of the first line whose name
        /// matches; 0 when none matches.
        /// </summary>
        private Double GetOrganicComposition(GradientEntry ge)
        {
            if (OrganicSolventName == gp.SolventLine_A)
                return ge.CompositionA;

            if (OrganicSolventName == gp.SolventLine_B)
                return ge.CompositionB;

            if (OrganicSolventName == gp.SolventLine_C)
                return ge.CompositionC;

            if (OrganicSolventName == gp.SolventLine_D)
                return ge.CompositionD;
            
            return 0.0;
        }

        //Returns the total number of organic lines.
        //  SETS parameter organicName (which should be the only organic line)
        private Int32 GetOrganicSolventLine(out String organicName)
        {
            // A line counts only when it is named, the library marks it organic, and at least one
            // entry is above 0 on it. With several lines, the last one counted, in order D over C
            // over B over A, ends up in organicName.
            var totalLines = 0;
            organicName = String.Empty;
            if (!String.IsNullOrEmpty(gp.SolventLine_A) && SolventLib[gp.SolventLine_A].IsOrganic)
            {
                //The next check is necessary if user enters only one starting solvent.  That solvent will have 0 for
                //the other three and would show as organic at first; we want to eliminate such solvents.
                foreach (var ge in gp.Entries)
                {
                    if (ge.CompositionA > 0.0)
                    {
                        organicName = gp.SolventLine_A;
                        totalLines++;
                        break;
                    }
                }
            }

            if (!String.IsNullOrEmpty(gp.SolventLine_B) && SolventLib[gp.SolventLine_B].IsOrganic)
            {
                foreach (var ge in gp.Entries)
                {
                    if (ge.CompositionB > 0.0)
                    {
                        organicName = gp.SolventLine_B;
                        totalLines++;
                        break;
                    }
                }
            }

            if (!String.IsNullOrEmpty(gp.SolventLine_C) && SolventLib[gp.SolventLine_C].IsOrganic)
            {
                foreach (var ge in gp.Entries)
                {
                    if (ge.CompositionC > 0.0)
                    {
                        organicName = gp.SolventLine_C;
                        totalLines++;
                        break;
                    }
                }
            }

            if (!String.IsNullOrEmpty(gp.SolventLine_D) && SolventLib[gp.SolventLine_D].IsOrganic)
            {
                foreach (var ge in gp.Entries)
                {
                    if (ge.CompositionD > 0.0)
                    {
                        organicName = gp.SolventLine_D;
                        totalLines++;
                        break;
                    }
                }
            }

            return totalLines;
        }

        /// <summary>
        /// For a gradient, scans the organic fraction from the lowest to the highest entry value in
        /// steps of 0.01, so 5% to 95% gives about 91 samples. Starting from 0 means NaN samples
        /// never win, and all-NaN samples yield 0. For isocratic runs only the first entry is read.
        /// Returns NaN when no organic solvent is found.
        /// </summary>
        internal Double FindMaxViscosity(Double temp, bool isGradient)
        {
            var maxVisFound = Double.NaN;

            Solvent organicSolvent = null;
            // With no chosen line, takes the first organic solvent in the library's enumeration
            // order.
            if (String.IsNullOrEmpty(OrganicSolventName))
                organicSolvent = SolventLib.FirstOrDefault(p => p.Value.IsOrganic).Value;
            else
                organicSolvent = SolventLib[OrganicSolventName];

            if (organicSolvent == null)
                return Double.NaN;

            if (isGradient)
            {
                maxVisFound = 0.0;
                var maxCompVol = gp.Entries.Max(ge => GetOrganicComposition(ge)) / 100.0;
                var minCompVol = gp.Entries.Min(ge => GetOrganicComposition(ge)) / 100.0;

                // Samples every 0.01 from min to max. The steps can pass the max itself, so it is
                // sampled after the loop.
                for (var compVol = minCompVol; compVol <= maxCompVol; compVol += 0.01)
                {
                    var found = organicSolvent.FindViscosity(temp, compVol);
                    if (found > maxVisFound)
                        maxVisFound = found;
                }
                var foundAtMax = organicSolvent.FindViscosity(temp, maxCompVol);
                if (foundAtMax > maxVisFound)
                    maxVisFound = foundAtMax;
            }
            else
            {
                //Isocratic
                var compVol = GetOrganicComposition(gp.Entries[0]) / 100.0;
                maxVisFound = organicSolvent.FindViscosity(temp, compVol);
            }
            return maxVisFound;
        }
    }
}
