/*
 * Turns a managed AdRequest into a native request handle. It creates the handle through Externs,
 * then copies in every keyword, every test device, any optional birthday, gender and
 * child-directed flag, every extra key/value pair and a fixed request agent string. It then
 * returns the handle.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    class Utils
    {

        /// <summary>
        /// Nullable fields are sent only when set, so unset ones never reach the native request.
        /// </summary>
        public static IntPtr BuildAdRequest(AdRequest request)
        {
            IntPtr requestPtr = Externs.GADUCreateRequest();
            foreach (string keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(requestPtr, keyword);
            }
            foreach (string device in request.TestDevices)
            {
                Externs.GADUAddTestDevice(requestPtr, device);
            }
            if (request.Birthday != null)
            {
                // The birthday crosses the native boundary as three integers, so only the year,
                // month and day are kept and any time of day is dropped.
                DateTime dt = (DateTime)request.Birthday;
                Externs.GADUSetBirthday(requestPtr, dt.Year, dt.Month, dt.Day);
            }

            if (request.Gender != null)
            {
                // Gender is passed as its underlying enum integer.
                Externs.GADUSetGender(requestPtr, (int)request.Gender);
            }

            if (request.TagForChildDirectedTreatment != null)
            {
                Externs.GADUTagForChildDirectedTreatment(requestPtr,
                                                  (bool)request.TagForChildDirectedTreatment);
            }

            foreach (KeyValuePair<string, string> kvp in request.Extras)
            {
                Externs.GADUSetExtra(requestPtr, kvp.Key, kvp.Value);
            }

            Externs.GADUSetRequestAgent(requestPtr, "unity-3.0.5");

            return requestPtr;
        }
    }
}
