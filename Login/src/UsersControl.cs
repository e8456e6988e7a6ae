/*
 * Turns a line-based authentication response into shared LoginManager settings and decides whether
 * login may go ahead. GetAuthentication reads the response one line at a time. ParseAuthLine
 * splits each line into a two-character key and a value. The method then either stores the value
 * on LoginManager or stops with a message box when a status, product or connection check fails. A
 * non-OK status goes to ShowErrorInfo, which can open the change-password dialog with the Login
 * form kept in _lg, so GetAuthentication must set _lg before that happens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Login
{
    public class UsersControl
    {
        /// <summary>
        /// Holds the Login form from the latest GetAuthentication call, so ShowErrorInfo can pass
        /// it to Frmchangepassword.
        /// </summary>
        private static Login _lg;
        private static Frmchangepassword _fcp;
        /// <summary>
        /// Lines are handled in order and the method can return early, so values from lines before
        /// a failing one are already written to LoginManager.
        /// </summary>
        public static bool GetAuthentication(string res, Login lo)
        {
            if (lo == null || string.IsNullOrEmpty(res))
            {
                ConfirmBox.Show(@"Authentication information missing, Please check your IP's and Security permission");
                return false;
            }
            _lg = lo;

            List<string> lex = new List<string>();
            string[] dads = new string[2];
            string[] cfsIPs = new string[2];
            string reuters_exch = "";

            using (var sr = new StringReader(res))
            {
                while (sr.ReadLine() is string line)
                {
                    string outputconst;
                    // Keys are matched without regard to case. A line shorter than three
                    // characters gives an empty key and falls through to default.
                    string key = ParseAuthLine(line.Trim(), out outputconst);
                    switch (key.ToUpper())
                    {
                        case "ST":
                            if (outputconst != "OK")
                            {
                                ShowErrorInfo(outputconst);
                                return false;
                            }

                            LoginManager.Status = outputconst;
                            break;
                        case "UN":
                            LoginManager.UserName = outputconst;
                            LoginManager.CreateAuthKey(outputconst);
                            break;
                        case "PR":
                            LoginManager.UserProduct = outputconst;
                            // Rejects the login when the system product string sorts after the
                            // user's. For example, system "G" against user "F" compares as
                            // positive and fails.
                            if (LoginManager.SystemProduct.CompareTo(LoginManager.UserProduct) > 0)
                            {
                                ConfirmBox.Show("Your subscription is not valid for this product...");
                                return false;
                            }
                            break;
                        case "PK":
                            int.TryParse(outputconst, out int k);
                            // Caps the entitlement at 7, so "12" becomes 7. Text that does not
                            // parse leaves k at 0.
                            LoginManager.Entitlement = k >= 7 ? 7 : k;
                            break;
                        case "ED":
                            // A value shorter than eight characters falls back to the current time
                            // and never reaches GetTime.
                            LoginManager.ExpiryDate = outputconst.Length < 8 ? DateTime.Now : GetTime(outputconst);
                            break;
                        case "CD":
                            // There is no length guard here, so a value shorter than eight
                            // characters makes GetTime's Substring throw.
                            LoginManager.CurrentDate = GetTime(outputconst);
                            break;
                        case "VR":
                            break;
                        case "MK":
                            // Keeps only MK values that start with 1, 2 or 3. Each such MK line
                            // adds one entry.
                            if (outputconst.StartsWith("1") || outputconst.StartsWith("2") || outputconst.StartsWith("3"))
                                lex.Add(outputconst);
                            break;
                        case "DS":
                            // If the response has more than one DS line, the last one wins.
                            dads = outputconst.Trim().Split(',');
                            break;
                        case "CF":
                            cfsIPs = outputconst.Trim().Split(',');
                            break;
                        case "XC":
                            reuters_exch = outputconst;
                            break;
                        case "EI":
                            LoginManager.ClientEntityID = outputconst.Trim();
                            break;
                        case "EN":
                            LoginManager.ClientEntityName = outputconst.Trim();
                            break;
                        case "UT":
                            LoginManager.UserTypeID = outputconst.Trim();
                            break;
                        case "AK":
                            LoginManager.AuthKey = outputconst;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Exchanges is filled only once. If it already holds an array, the MK values collected
            // here are dropped.
            if (LoginManager.Exchanges == null)
            {
                LoginManager.Exchanges = lex.ToArray();
            }
            // Both lists need at least two entries, as in "a,b".
            if (dads == null || dads.Length < 2 || cfsIPs == null || cfsIPs.Length < 2)
            {
                ConfirmBox.Show("Connection information is missing....");
                return false;
            }

            LoginManager.DADIPs = dads;
            // A non-empty PublisherIP replaces both CFS addresses.
            LoginManager.CFSIPs = LoginManager.PublisherIP == "" ? cfsIPs : new String[] { LoginManager.PublisherIP, LoginManager.PublisherIP };

            // This overwrites the received product value, but only after the PR check has already
            // used it.
            LoginManager.UserProduct = "G";
            return true;
        }

        private static DateTime GetTime(string val)
        {
            // The value is read as four digits of year, then two of month, then two of day. Parts
            // that are not numbers become 0, and the DateTime constructor rejects a 0 year, month
            // or day.
            int.TryParse(val.Substring(0, 4), out int year);
            int.TryParse(val.Substring(4, 2), out int month);
            int.TryParse(val.Substring(6, 2), out int day);
            return new DateTime(year, month, day);
        }

       

        private static void MessageRequest()
        {
            string url = "http://" + LoginManager.AuthenticationIP + "/Autoupdate/message.aspx?x=" + LoginManager.MessageId;
            string result = WebProcess.GetMessage(url);
            // An empty reply shows nothing.
            if (result != "")
                MessageBox.Show(result, Res.Strings.Get("APPTITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Splits off the first two characters as the key and keeps the rest as the value, so
        /// "STOK" gives "ST" and "OK". A line shorter than three characters returns an empty key
        /// and an empty value.
        /// </summary>
        private static string ParseAuthLine(string line, out string val)
        {
            val = "";
            if (line.Length < 3)
                return "";
            string key = line.Substring(0, 2);
            val = line.Substring(2);

            return key;
        }

        private static void ShowErrorInfo(string line)
        {
            // Codes not listed here show no message. GetAuthentication still returns false.
            switch (line.ToUpper())
            {
                case "EX":
                    ConfirmBox.Show("Your Subscription has expired...");
                    break;
                case "IV":
                    ConfirmBox.Show("Invalid Credentials...");
                    break;
                case "DU":
                    ConfirmBox.Show("The user already logged in...");
                    break;
                case "TE":
                case "SU":
                    ConfirmBox.Show("Please contact your service provider");
                    break;
                case "SE":
                    ConfirmBox.Show("We cannot authenticate your credentials please check your internet connection...,");
                    break;

                case "PC":
                    if (DialogResult.OK == ConfirmBox.Show("Please change your password", ConfirmBox.Buttons.OKCancel))
                    {
                        // Relies on _lg being set earlier by GetAuthentication.
                        _fcp = new Frmchangepassword(_lg);
                        _fcp.ShowDialog();
                    }
                    break;
                case "PE":
                    if (DialogResult.OK == ConfirmBox.Show("Your password has expired\r\nPlease generate new password", ConfirmBox.Buttons.OKCancel))
                    {
                        _fcp = new Frmchangepassword(_lg);
                        _fcp.ShowDialog();
                    }
                    break;
                case "LK":
                    if (DialogResult.OK == ConfirmBox.Show("Your account has been locked\r\nPlease contact your administrator", ConfirmBox.Buttons.OKCancel))
                        Environment.Exit(0);

                    break;
                default:
                    break;
            }
        }
    }
}
