/*
 * Determines the license state from a user name and registration key stored in the current user's
 * registry, and tracks a trial period in a separate registry key. A key is accepted when its part
 * before a separator equals a string derived from the user name through EncodingUtils.Encode and
 * KeyToString. An optional encoded expiry date after the separator decides between REGISTERED and
 * EXPIRED. CheckForLicense caches its answer in static fields until ClearLicensingCache resets
 * them. GetTrialLicensingInfo re-reads the registry on each call, updates the trial timestamps and
 * fills _daysLeftAmount.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
    public static class LUtils
    {
        /// <summary>
        /// Trial length in days, used both for the date-range check and for the days-left count.
        /// </summary>
        private const int TRIAL_DAYS_TOTAL = 5;
        /// <summary>
        /// Null means not yet computed. It is set only after a successful registry read, so a call
        /// that throws leaves it null and the next call tries again.
        /// </summary>
        private static LicenseResult? _isLicensedCache;
        internal static string _rUserNameCache;
        internal static int _daysLeftAmount;

        public static LicenseResult CheckForLicense(out string rUserName)
        {
            // This is returned as is if the registry access throws; the exception is only logged.
            LicenseResult licenseResult = LicenseResult.NOT_REGISTERED;
            rUserName = string.Empty;
            if (_isLicensedCache != null)
            {
                licenseResult = _isLicensedCache.Value;
                rUserName = _rUserNameCache;
            }
            else
            {
                bool keyCorrectFlag = false;
                bool datesCorrectFlag = false;
                RegistryKey hkcu = Registry.CurrentUser;
                try
                {
                    // The key is created when missing, so the reads below always have a key. A new
                    // key has no values, which gives NOT_REGISTERED.
                    RegistryKey stKey = hkcu.OpenSubKey(@"SOFTWARE\PC Cleanup Scheduler", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (stKey == null)
                        stKey = hkcu.CreateSubKey(@"SOFTWARE\PC Cleanup Scheduler");

                    string userName = stKey.GetValue("UserName") as string;
                    string userKey = stKey.GetValue("RegistrationKey") as string;
                    string specifiedKey = string.Empty;
                    DateTime limitationDate = DateTime.MaxValue;
                    // The stored user name is handed back even when the key does not match.
                    rUserName = userName;

                    stKey.Close();

                    // Both values must be non-empty; otherwise both flags stay false and the
                    // result is NOT_REGISTERED.
                    if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(userKey))
                    {
                        SplitKey(userKey, out specifiedKey, out limitationDate);

                        byte[] inputBytes = Encoding.ASCII.GetBytes(userName);
                        // The key string here must be identical to the one SplitKey passes to
                        // Decode, or the expiry date could not be read back.
                        byte[] byteCode = EncodingUtils.Encode(inputBytes, "LICENSE_ENCODING_KEY_PLACEHOLDER" + typeof(DateTime).Name);

                        string generatedKey = KeyToString(byteCode);
                        string key = specifiedKey;

                        keyCorrectFlag = string.Equals(generatedKey, key, StringComparison.Ordinal);
                        // limitationDate stays DateTime.MaxValue when the key has no separator, so
                        // such a key never expires.
                        datesCorrectFlag = DateTime.Now <= limitationDate;
                    }

                    // EXPIRED is returned only for a matching key whose date has passed; a wrong
                    // key is NOT_REGISTERED whatever the date.
                    if (keyCorrectFlag)
                        licenseResult = datesCorrectFlag ? LicenseResult.REGISTERED : LicenseResult.EXPIRED;
                    else
                        licenseResult = LicenseResult.NOT_REGISTERED;
                    _isLicensedCache = licenseResult;
                    _rUserNameCache = userName;
                }
                catch (Exception e)
                {
                    CommonUtils.LogError(e.ToString());
                }
            }

            return licenseResult;
        }

        public static void GetTrialLicensingInfo(out LicenseResult licenseResult, out bool isDateRangesOk, out DateTime startDate)
        {
            bool keyCorrectFlag = false;
            bool datesCorrectFlag = false;
            licenseResult = LicenseResult.NOT_REGISTERED;
            isDateRangesOk = true;
            startDate = DateTime.Now;

            RegistryKey hkcu = Registry.CurrentUser;
            try
            {
                RegistryKey stKey = hkcu.OpenSubKey(@"SOFTWARE\PC Cleanup Scheduler", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (stKey == null)
                    stKey = hkcu.CreateSubKey(@"SOFTWARE\PC Cleanup Scheduler");

                // Trial timestamps are kept in their own key, apart from the registration values.
                RegistryKey trialKey = hkcu.OpenSubKey(@"SOFTWARE\Classes\CLSID\{12a7b118-7cb8-40e9-85c5-47fa48ec0f98}", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (trialKey == null)
                    trialKey = hkcu.CreateSubKey(@"SOFTWARE\Classes\CLSID\{12a7b118-7cb8-40e9-85c5-47fa48ec0f98}");

                string value = trialKey.GetValue("StartDate") as string;
                long longValue;
                // A missing or unparsable StartDate falls back to now. Writing it back fixes the
                // trial start at the first run.
                if (long.TryParse(value, out longValue))
                {
                    startDate = DateTime.FromBinary(longValue);
                }
                
                // A long is stored as text, which is why both timestamps are read back as strings
                // and parsed.
                trialKey.SetValue("StartDate", startDate.ToBinary());

                DateTime? executingDate = null;
                value = trialKey.GetValue("ExecutingDate") as string;
                if (long.TryParse(value, out longValue))
                {
                    executingDate = DateTime.FromBinary(longValue);
                }

                // With no ExecutingDate recorded yet, as on a first run, the range is accepted.
                if (executingDate == null)
                    isDateRangesOk = true;
                else
                    isDateRangesOk = executingDate <= DateTime.Now && startDate <= DateTime.Now && DateTime.Now.Subtract(startDate).TotalDays < TRIAL_DAYS_TOTAL;

                // The last-run time advances only when the range passes, so a failed check keeps
                // the earlier timestamp.
                if (isDateRangesOk)
                    trialKey.SetValue("ExecutingDate", DateTime.Now.ToBinary());

                string userName = stKey.GetValue("UserName") as string;
                string userKey = stKey.GetValue("RegistrationKey") as string;
                string specifiedKey = string.Empty;
                DateTime limitationDate = DateTime.MaxValue;

                stKey.Close();

                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(userKey))
                {
                    SplitKey(userKey, out specifiedKey, out limitationDate);

                    byte[] inputBytes = Encoding.ASCII.GetBytes(userName);
                    byte[] byteCode = EncodingUtils.Encode(inputBytes, "LICENSE_ENCODING_KEY_PLACEHOLDER" + typeof(DateTime).Name);

                    string generatedKey = KeyToString(byteCode);
                    string key = specifiedKey;

                    keyCorrectFlag = string.Equals(generatedKey, key, StringComparison.Ordinal);
                    datesCorrectFlag = DateTime.Now <= limitationDate;

                    // Unlike CheckForLicense, this result is not written to the cache.
                    if (keyCorrectFlag)
                        licenseResult = datesCorrectFlag ? LicenseResult.REGISTERED : LicenseResult.EXPIRED;
                    else
                        licenseResult = LicenseResult.NOT_REGISTERED;
                }

                // Convert.ToInt32 rounds to the nearest whole day: 2.4 days elapsed leaves 3,
                // while 2.6 leaves 2. The next line clamps the value at zero.
                _daysLeftAmount = TRIAL_DAYS_TOTAL - Convert.ToInt32(DateTime.Now.Subtract(startDate).TotalDays);
                _daysLeftAmount = _daysLeftAmount > 0 ? _daysLeftAmount : 0;
            }
            catch (Exception e)
            {
                // On failure, the out values assigned before the exception are kept; the rest keep
                // their defaults.
                CommonUtils.LogError(e.ToString());
            }
        }

        #region Functions
        /// <summary>
        /// Base64-encodes the bytes, drops the last two characters and inserts one character taken
        /// from Type.Missing's string form at index 5. For example, 16 bytes give 24 characters,
        /// then 22, then 23. The input needs at least 4 bytes, or Remove or Insert throws.
        /// </summary>
        public static string KeyToString(byte[] bytes)
        {
            string keyStr = Convert.ToBase64String(bytes);
            keyStr = keyStr.Remove(keyStr.Length - 2, 2);
            return keyStr.Insert(5, Type.Missing.ToString().Substring(1, 1));
        }

        /// <summary>
        /// The text before the first separator is the key core. The rest is Base64 that decodes to
        /// an ASCII date in "yyyy-MM-dd HH:mm:ss" form. Malformed Base64 or a malformed date
        /// throws, and callers catch and log it.
        /// </summary>
        public static void SplitKey(string inputKeyStr, out string keyCore, out DateTime limitationDate)
        {
            keyCore = string.Empty;
            limitationDate = DateTime.MaxValue;

            int keySeparatorIndex = inputKeyStr.IndexOf("vQKNv1Mkv");
            if (keySeparatorIndex > -1)
            {
                keyCore = inputKeyStr.Substring(0, keySeparatorIndex);
                string encodedDate = inputKeyStr.Substring(keySeparatorIndex + "vQKNv1Mkv".Length);

                byte[] cryptedBytes = Convert.FromBase64String(encodedDate);
                byte[] dateBytesDecrypted = EncodingUtils.Decode(cryptedBytes, "LICENSE_ENCODING_KEY_PLACEHOLDER" + typeof(DateTime).Name);
                string dateAsString = Encoding.ASCII.GetString(dateBytesDecrypted);
                limitationDate = DateTime.ParseExact(dateAsString, "yyyy-MM-dd HH:mm:ss", null);
            }
            else
            {
                keyCore = inputKeyStr;
            }
        }

        #endregion

        /// <summary>
        /// Clears both cached values so the next CheckForLicense reads the registry again.
        /// </summary>
        public static void ClearLicensingCache()
        {
            _isLicensedCache = null;
            _rUserNameCache = null;
        }
    }
}
