/*
 * Supplies fixed test accounts for debugging and two lists of property names. Each lookup rebuilds
 * a dictionary of 64 users, keyed 0 to 63 in list order, and every user has the same password. A
 * lookup then either indexes that dictionary by key or scans it by name.
 */
using PorterTracking.Core;
using System;
using System.Collections.Generic;

namespace PorterTracking.Core
{
    // used for debugging
    public static class DataConfig
    {
        private static Dictionary<int, PorterUser> TrialGetUserList()
        {
            Dictionary<int, PorterUser> _result = new Dictionary<int, PorterUser>();
            string _pwd = "TEST_PASSWORD";
            List<string> _userlist = new List<string>("test.user01\ntest.user02\ntest.user03\ntest.user04\ntest.user05\ntest.user06\ntest.user07\ntest.user08\ntest.user09\ntest.user10\ntest.user11\ntest.user12\ntest.user13\ntest.user14\ntest.user15\ntest.user16\ntest.user17\ntest.user18\ntest.user19\ntest.user20\ntest.user21\ntest.user22\ntest.user23\ntest.user24\ntest.user25\ntest.user26\ntest.user27\ntest.user28\ntest.user29\ntest.user30\ntest.user31\ntest.user32\ntest.user33\ntest.user34\ntest.user35\ntest.user36\ntest.user37\ntest.user38\ntest.user39\ntest.user40\ntest.user41\ntest.user42\ntest.user43\ntest.user44\ntest.user45\ntest.user46\ntest.user47\ntest.user48\ntest.user49\ntest.user50\ntest.user51\ntest.user52\ntest.user53\ntest.user54\ntest.user55\ntest.user56\ntest.user57\ntest.user58\ntest.user59\ntest.user60\ntest.user61\ntest.user62\ntest.user63\ntest.user64".Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));

            int _i = 0;
            foreach (string user in _userlist)
            {
                _result.Add(_i, new PorterUser() { UserName = user.ToLower(), Password = _pwd });
                _i++;
            }
            return _result;
        }
        public static PorterUser GetTestAccount(int userkey)
        {
            // Valid keys run from 0 to 63, and any other key makes the dictionary indexer throw
            // KeyNotFoundException.
            return TrialGetUserList()[userkey];
        }
        public static PorterUser GetTestAccount(string Username)
        {
            PorterUser _result = null;
            // Matching ignores case and the loop never breaks, so the last matching entry wins; a
            // name that matches nothing returns the account at key 0.
            foreach (KeyValuePair<int, PorterUser> entry in TrialGetUserList())
            {
                if (entry.Value.UserName.ToLower() == Username.ToLower())
                {
                    _result = entry.Value;
                }
            }
            if (_result == null)
            {
                _result = GetTestAccount(0);
            }
            return _result;
        }

        /// <summary>
        /// These name lists are plain public string arrays for other code to consult, and nothing
        /// in this class reads them.
        /// </summary>
        public static string[] IgnoreModifiedClient = { "ModifiedClient", "EntityState" };
        public static string[] IgnoreExtraAtributesList = { "ModifiedClient", "EntityState", "TaskActualStartTime", "SignatureImage", "ResponsiblePerson", "pkUserId", "Modifications", "RejectReasonId", "StartTaskDelayReasonId", "StartTaskDelayMinutes", "StackedJobSelected", "JobCompletionComments", "TimeSheet", "SignOffTime", "DT_PatientReadyTime", "RejectReasonId", "CustomRejectReason", "CheckListLocationsConforms"} ;
    }
}
