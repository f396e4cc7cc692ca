/*
 * Holds a checked-out module's name, its expiry time and a locked flag.
 */
using System;


namespace LorraVex
{
    public class LicenseCheckoutInfo
    {

        public string Module { get; set; }


        public DateTime ValidUntil { get; set; }


        public bool Locked { get; set; }

    }

}
