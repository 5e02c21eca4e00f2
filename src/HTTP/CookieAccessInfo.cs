/*
 * Holds a cookie's domain, path, secure flag and script-access flag. These are given directly or
 * copied from an existing Cookie.
 */
using UnityEngine;

namespace HTTP
{
    public class CookieAccessInfo
    {
        public string domain;
        public string path;
        public bool secure;
        /// <summary>
        /// Defaults to true, so only the four-argument constructor and the Cookie copy can make it
        /// false; secure defaults to false.
        /// </summary>
        public bool scriptAccessible = true;

        public CookieAccessInfo(string domain, string path)
        {
            this.domain = domain;
            this.path = path;
        }

        public CookieAccessInfo(string domain, string path, bool secure)
        {
            this.domain = domain;
            this.path = path;
            this.secure = secure;
        }

        public CookieAccessInfo(string domain, string path, bool secure, bool scriptAccessible)
        {
            this.domain = domain;
            this.path = path;
            this.secure = secure;
            this.scriptAccessible = scriptAccessible;
        }

        /// <summary>
        /// Field values are read once here, so later changes to the cookie do not show up in this
        /// object.
        /// </summary>
        public CookieAccessInfo(Cookie cookie)
        {
            this.domain = cookie.domain;
            this.path = cookie.path;
            this.secure = cookie.secure;
            this.scriptAccessible = cookie.scriptAccessible;
        }
    }
}
