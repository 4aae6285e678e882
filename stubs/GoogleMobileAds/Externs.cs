// Stand-in for the iOS native ads bridge (the GADU calls into the iOS ads library, which can't
// run here): each request handle keeps a managed record of what was set on it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    public static class Externs
    {
        public class Request
        {
            public List<string> Keywords = new List<string>();
            public List<string> TestDevices = new List<string>();
            public DateTime? Birthday;
            public int? Gender;
            public bool? ChildDirectedTreatment;
            public Dictionary<string, string> Extras = new Dictionary<string, string>();
            public string RequestAgent;
        }

        public static readonly Dictionary<IntPtr, Request> Requests = new Dictionary<IntPtr, Request>();

        /// <summary>
        /// Handles count up from 1 in a managed dictionary, unlike the plugin, whose calls go to
        /// its native iOS library.
        /// </summary>
        public static IntPtr GADUCreateRequest()
        {
            IntPtr handle = new IntPtr(Requests.Count + 1);
            Requests[handle] = new Request();
            return handle;
        }

        public static void GADUAddKeyword(IntPtr request, string keyword) { Requests[request].Keywords.Add(keyword); }
        public static void GADUAddTestDevice(IntPtr request, string deviceId) { Requests[request].TestDevices.Add(deviceId); }
        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) { Requests[request].Birthday = new DateTime(year, month, day); }
        public static void GADUSetGender(IntPtr request, int genderCode) { Requests[request].Gender = genderCode; }
        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirectedTreatment) { Requests[request].ChildDirectedTreatment = childDirectedTreatment; }
        public static void GADUSetExtra(IntPtr request, string key, string value) { Requests[request].Extras[key] = value; }
        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) { Requests[request].RequestAgent = requestAgent; }
    }
}
