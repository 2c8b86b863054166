/*
 * Adjusts a SuperBlocker's meter and returns the new value. It can add a fixed amount, fill the
 * meter to MeterMax, or add an amount picked from the blocker's weighted SuperBlockTable with a
 * roll from Rng.Next(0, 100).
 */
using System;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class HeroBlockMeterModifier
    {
        [Inject]
        public MtRandom Rng { private get; set; }

        public virtual int ChargeMeterWithRng(SuperBlocker blocker)
        {
            SuperBlockTable table = blocker.SuperBlockTable;
            int roll = Rng.Next(0, 100);
            var chargeAmount = CalculateChargeAmount(table, roll);

            return ChargeMeter(blocker, chargeAmount);
        }

        public virtual int ChargeMeterToMax(SuperBlocker blocker)
        {
            blocker.MeterValue = blocker.MeterMax;
            return blocker.MeterValue;
        }

        /// <summary>
        /// Negative amounts drain the meter, and the result is clamped to the range 0 to MeterMax.
        /// For example, 90 plus 25 with a maximum of 100 stores 100, and 10 minus 30 stores 0.
        /// </summary>
        public virtual int ChargeMeter(SuperBlocker blocker, int amountToCharge)
        {
            blocker.MeterValue += amountToCharge;
            blocker.MeterValue = Math.Max(Math.Min(blocker.MeterValue, blocker.MeterMax), 0);

            return blocker.MeterValue;
        }

        /// <summary>
        /// Each entry covers a half-open roll range [running total, running total + weight). With
        /// weights 50, 30 and 20, a roll of 65 falls in [50, 80) and picks the second entry.
        /// Zero-weight entries never match, and a roll at or beyond the total weight charges 0.
        /// </summary>
        private int CalculateChargeAmount(SuperBlockTable superBlockTable, int roll)
        {
            int weightTracker = 0;
            int accumulatedWeight = 0;
            foreach (var entry in superBlockTable.TableEntries)
            {
                accumulatedWeight += entry.RngWeight;
                if (weightTracker <= roll && roll < accumulatedWeight)
                {
                    return entry.ChargeAmount;
                }

                weightTracker += entry.RngWeight;
            }

            return 0;
        }
    }
}
