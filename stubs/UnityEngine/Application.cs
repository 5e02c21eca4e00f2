// Stand-in for UnityEngine.Application, Time, Screen, SystemInfo, PlayerPrefs, Debug, QualitySettings, GUIUtility, Caching, Social and the Android bridge: the Unity engine can't be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_time, s_deltaTime, s_unscaledDeltaTime, s_unscaledTime, s_fixedTime;
        internal static bool s_inFixed;
        static float s_timeScale = 1f;
        public static float time { get { return s_inFixed ? s_fixedTime : s_time; } }
        public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : s_deltaTime; } }
        /// <summary>
        /// smoothDeltaTime here gives the plain scaled frame delta, unlike Unity, which returns a
        /// smoothed average of recent frame deltas.
        /// </summary>
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        /// <summary>
        /// realtimeSinceStartup here moves only when a frame is advanced, so two reads in one frame
        /// match, unlike Unity, where it follows the real clock even within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }
        /// <summary>
        /// timeSinceLevelLoad here is never zeroed by a level load, so it counts from start or the
        /// last reset, unlike Unity, which restarts it at each level load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return s_time; } }
        public static float fixedTime { get { return s_fixedTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }

        /// <summary>
        /// Advance takes the delta as given and never caps it at maximumDeltaTime, unlike Unity,
        /// which clamps a long frame's deltaTime to that value.
        /// </summary>
        internal static void Advance(float dt)
        {
            frameCount++;
            s_unscaledDeltaTime = dt;
            s_unscaledTime += dt;
            s_deltaTime = dt * s_timeScale;
            s_time += s_deltaTime;
        }
        internal static void ResetState()
        {
            s_time = s_deltaTime = s_unscaledDeltaTime = s_unscaledTime = s_fixedTime = 0f;
            s_inFixed = false; s_timeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 1f / 3f; frameCount = 0;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        static int s_width = 1280, s_height = 720;
        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
        public static int sleepTimeout { get; set; } = -2;
        public static Resolution currentResolution { get { return new Resolution { width = s_width, height = s_height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 60); }
        /// <summary>
        /// The preferred refresh rate is ignored and no real window changes; currentResolution
        /// always reports 60 Hz and resolutions lists only the current size, while Unity reports
        /// the display's actual modes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            if (width > 0) s_width = width;
            if (height > 0) s_height = height;
            fullScreen = fullscreen;
        }
        internal static void ResetState()
        {
            s_width = 1280; s_height = 720; dpi = 96f; fullScreen = false; orientation = ScreenOrientation.Landscape; sleepTimeout = -2;
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string s_dataPath;
        internal static LogCallback s_logCallback;
        public static List<string> ExternalCalls { get; } = new List<string>();
        /// <summary>The web page the player sits in (the host sets it for a web build): it gets each ExternalCall by name with its arguments.</summary>
        public static Action<string, object[]> ExternalPage { get; set; }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isWebPlayer { get { return platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer; } }
        public static string unityVersion { get { return "4.6.9f1"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        internal static string s_loadedLevel = "main", s_pendingLevel;
        public static string loadedLevelName { get { return s_loadedLevel; } }
        /// <summary>
        /// loadedLevel is always 0 here, whatever LoadLevel was given, unlike Unity, which gives
        /// the index of the level last loaded.
        /// </summary>
        public static int loadedLevel { get { return 0; } }
        public static void LoadLevel(string name) { s_pendingLevel = name ?? ""; }
        public static void LoadLevel(int index) { s_pendingLevel = index.ToString(); }
        /// <summary>
        /// internetReachability is fixed to LAN here, unlike Unity, which reports the device's real
        /// network state, NotReachable included.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string persistentDataPath { get { return DataDir(); } }
        /// <summary>
        /// temporaryCachePath is the same folder as persistentDataPath here, unlike Unity, which
        /// gives a separate cache folder.
        /// </summary>
        public static string temporaryCachePath { get { return DataDir(); } }

        static string DataDir()
        {
            var p = s_dataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "run", "data");
            try { Directory.CreateDirectory(p); } catch (Exception) { }
            return p;
        }
        public static void SetDataPath(string path)
        {
            s_dataPath = path;
            PlayerPrefs.ResetState();
        }

        public static void Quit() { EngineLoop.Quit(); }
        public static void RegisterLogCallback(LogCallback handler) { s_logCallback = handler; }
        /// <summary>
        /// Both register calls share one handler slot here, and Debug skips the handler for logs
        /// from threads other than the one running Frame, whereas Unity's threaded variant calls
        /// its handler from any thread.
        /// </summary>
        public static void RegisterLogCallbackThreaded(LogCallback handler) { s_logCallback = handler; }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Record(functionName + "(" + string.Join(", ", (args ?? new object[0]).Select(JsArg)) + ")");
            ExternalPage?.Invoke(functionName, args ?? new object[0]);
        }
        /// <summary>
        /// ExternalEval only records and prints the script and never reaches ExternalPage, unlike
        /// Unity's web player, which runs the script in the page.
        /// </summary>
        public static void ExternalEval(string script) { Record("eval(" + JsArg(script) + ")"); }
        static void Record(string line)
        {
            lock (ExternalCalls) ExternalCalls.Add(line);
            Console.WriteLine("[ExternalCall] " + line);
        }
        static string JsArg(object a)
        {
            if (a == null) return "null";
            if (a is bool b) return b ? "true" : "false";
            if (a is string s)
            {
                var sb = new StringBuilder("\"");
                foreach (var ch in s)
                    switch (ch)
                    {
                        case '"': sb.Append("\\\""); break;
                        case '\\': sb.Append("\\\\"); break;
                        case '\n': sb.Append("\\n"); break;
                        case '\r': sb.Append("\\r"); break;
                        default: sb.Append(ch); break;
                    }
                return sb.Append('"').ToString();
            }
            return Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// OpenURL only prints the address, unlike Unity, which opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        internal static void ResetState()
        {
            s_logCallback = null; s_loadedLevel = "main"; s_pendingLevel = null; platform = RuntimePlatform.WindowsPlayer; targetFrameRate = -1; runInBackground = false;
            lock (ExternalCalls) ExternalCalls.Clear();
            ExternalPage = null;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The identifier here is a hash of the data folder's path, so it changes with SetDataPath
        /// or GAME_DATA_PATH, unlike Unity, which derives it from the device.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Application.persistentDataPath)).Select(b => b.ToString("x2")));
            }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// Memory sizes are fixed numbers here, unlike Unity, which reads them from the machine.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    // Player preferences kept in "<persistentDataPath>/playerprefs.txt": one "type<TAB>key<TAB>value" line each, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_prefs;
        static readonly object s_lock = new object();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (s_prefs != null) return s_prefs;
                var d = new Dictionary<string, object>();
                try
                {
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            var p = line.Split('\t');
                            if (p.Length != 3) continue;
                            string k = Unesc(p[1]), v = Unesc(p[2]);
                            if (p[0] == "i" && int.TryParse(v, out var i)) d[k] = i;
                            else if (p[0] == "f" && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f)) d[k] = f;
                            else if (p[0] == "s") d[k] = v;
                        }
                }
                catch (Exception e) { Console.WriteLine("[Warning] PlayerPrefs: " + e.Message); }
                return s_prefs = d;
            }
        }
        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unesc(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static T Get<T>(string key, T def) { lock (s_lock) return Prefs.TryGetValue(key, out var v) && v is T t ? t : def; }
        /// <summary>
        /// Each Set rewrites the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Set(string key, object value) { lock (s_lock) { Prefs[key] = value; Write(); } }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { lock (s_lock) return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) { if (Prefs.Remove(key)) Write(); } }
        public static void DeleteAll() { lock (s_lock) { Prefs.Clear(); Write(); } }
        public static void Save() { lock (s_lock) Write(); }

        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in Prefs)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
            }
            try { File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false)); }
            catch (Exception e) { Console.WriteLine("[Warning] PlayerPrefs: " + e.Message); }
        }
        internal static void ResetState() { lock (s_lock) s_prefs = null; }
    }

    public static class Debug
    {
        [ThreadStatic] static bool t_inCallback;
        internal static int s_mainThread;
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            if (exception == null) return;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void Break() { }

        static void Write(LogType type, object message, string stack)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "[Log] " : type == LogType.Warning ? "[Warning] " : type == LogType.Exception ? "[Exception] " : "[Error] ";
            Console.WriteLine(prefix + text + (type == LogType.Exception && !string.IsNullOrEmpty(stack) ? "\n" + stack : ""));
            var cb = Application.s_logCallback;
            if (cb == null || t_inCallback) return;
            if (s_mainThread != 0 && Environment.CurrentManagedThreadId != s_mainThread) return;
            if (stack == null) stack = new System.Diagnostics.StackTrace(2, false).ToString();
            t_inCallback = true;
            try { cb(text, stack, type); }
            catch (Exception e) { Console.WriteLine("[Exception] in log callback: " + e); }
            finally { t_inCallback = false; }
        }
    }

    public static class QualitySettings
    {
        // The game's project has three levels (QualityManager: fast, medium, best), best by default; a standalone
        // player keeps the chosen level in its prefs, so it holds after a restart.
        const string Key = "UnityGraphicsQuality";
        public static string[] names { get { return new[] { "Fast", "Medium", "Best" }; } }
        public static int GetQualityLevel() { return PlayerPrefs.GetInt(Key, names.Length - 1); }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { PlayerPrefs.SetInt(Key, Math.Max(0, Math.Min(names.Length - 1, index))); PlayerPrefs.Save(); }
    }

    public static class GUIUtility
    {
        public static int hotControl { get; set; }
        public static int keyboardControl { get; set; }
    }

    // Asset-bundle cache: no bundle host exists here, so versions "downloaded" by WWW.LoadFromCacheOrDownload count as cached.
    public static class Caching
    {
        internal static readonly HashSet<string> s_cached = new HashSet<string>();
        public static bool ready { get { return true; } }
        public static bool enabled { get; set; } = true;
        public static bool IsVersionCached(string url, int version) { lock (s_cached) return s_cached.Contains(url + "#" + version); }
        public static bool CleanCache() { lock (s_cached) s_cached.Clear(); return true; }
    }

    // Game Center / Google Play sign-in can't exist here: the local user never authenticates.
    public static class Social
    {
        // The player signed in on this machine.
        public sealed class LocalUser
        {
            public bool authenticated { get; private set; }
            public string id { get { return authenticated ? "local-player" : ""; } }
            public string userName { get { return authenticated ? Environment.UserName : ""; } }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("[Social] Authenticate: signed in as " + userName);
                callback?.Invoke(true);
            }
        }
        static readonly LocalUser s_user = new LocalUser();
        static readonly System.Collections.Generic.Dictionary<string, double> s_progress = new System.Collections.Generic.Dictionary<string, double>();
        public static LocalUser localUser { get { return s_user; } }
        public static void ShowAchievementsUI() { Console.WriteLine("[Social] ShowAchievementsUI"); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("[Social] ReportProgress " + achievementID + " " + progress);
            s_progress[achievementID] = progress;
            callback?.Invoke(s_user.authenticated);
        }
        sealed class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
            public bool completed { get { return percentCompleted >= 100; } }
        }
        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            var list = new System.Collections.Generic.List<IAchievement>();
            foreach (var p in s_progress) list.Add(new Achievement { id = p.Key, percentCompleted = p.Value });
            callback?.Invoke(list.ToArray());
        }
    }

    // The Android Java bridge can't exist here: there is no Java VM, so making a Java object fails as off Android.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("JNI: no Java VM here, can't find class " + className); }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void Call(string methodName, params object[] args) { }
        public T Get<T>(string fieldName) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
