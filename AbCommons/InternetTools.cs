/*
 * Static helpers for e-mail checks and web access. One checks an address's shape by regular
 * expression, and one checks it against a short list of throwaway domains. A download turns a
 * WebException into null, and a URL is opened through Process.Start.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace AbCommons.Internet
{
    public static class InternetTools
    {
        private static readonly string[] ThrowawayDomains =
        {
            "mailinator.com", "trashmail.com", "10minutemail.com", "guerrillamail.com",
            "yopmail.com", "wegwerfmail.de", "spambog.com", "sharklasers.com"
        };

        public static bool IsEmailValidRegex(string email)
        {
            return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$");
        }

        /// <summary>True for an address at a throwaway-mail domain.</summary>
        public static bool IsEmailSpam(string email)
        {
            // With no '@', LastIndexOf gives -1, so the whole lowercased string is taken as the
            // domain.
            string domain = email.Substring(email.LastIndexOf('@') + 1).ToLowerInvariant();
            // Matches a listed domain or any subdomain of it, so "eu.trashmail.com" counts while
            // "nottrashmail.com" does not; the lowercasing above makes "Mailinator.com" match.
            return ThrowawayDomains.Any(d => domain == d || domain.EndsWith("." + d));
        }

        /// <summary>The body of the answer, or null where the request fails.</summary>
        public static string DownloadURL(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return client.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        public static void OpenURL(string url)
        {
            Process.Start(url);
        }
    }
}
