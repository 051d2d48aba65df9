/*
 * Event arguments describing a reward as a settable Type string plus a double Amount.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type
        {
            get;
            set;
        }

        public double Amount
        {
            get;
            set;
        }
    }
}
