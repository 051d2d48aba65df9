/*
 * Keeps a list of spreadsheet-backed TSV files, downloads each one as TSV text, stores it on disk
 * and parses it back into TSVData. A static selector picks which of several config JSON files
 * holds that list. In the editor, config and TSV text are read and written under Assets Resources.
 * Outside the editor a persistent-data folder is used, with the Resources copies as fallback.
 * Downloads go through the Requester singleton and record progress, success or failure in each
 * file's entry before it is saved. UniversalCoroutine, also here, runs a routine on a host
 * behaviour and calls a callback when it ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace MIVEFEN.GoogleDriveAccess
{
	public class TSVManager : MonoSingleton<TSVManager>
	{
        /// <summary>
        /// Maps each sheet-list name to the config file name that stores its TSVFileList.
        /// </summary>
        public static Dictionary<string,string> TsvFile = new Dictionary<string, string>
        {
            { "content-0-1-1", "tsvcfg" },
            { "content-0-1-2", "tsvcfg4" },
            { "content-0-1-3", "tsvcfg5" },
            { "Translation", "tsvcfg2" },
        };
        /// <summary>
        /// Position of the selected entry in TsvFile, read through ElementAt in the dictionary's
        /// enumeration order.
        /// </summary>
        public static int targetFile = 0;
        public static bool contentDownload = true;

        /// <summary>
        /// Full Assets path of the selected config JSON, used when saving in the editor before any
        /// config asset exists.
        /// </summary>
        private static string DefaultEditorConfigPath
        {
            get { //edit here for translation editing unity.
                return contentDownload ? Application.dataPath + "/MIVEFEN/GoogleDriveAccess/Resources/" + GetFile() + ".json" : Application.dataPath + "/MIVEFEN/GoogleDriveAccess/Resources/" +GetFile() + ".json"; }
        }

        public static void NextFile()
        {
            // Cycles through the entries. With four entries, index 3 wraps to 0.
            targetFile = targetFile == TsvFile.Count-1 ? 0 : targetFile + 1;
        }
        public static string GetTSVFileName()
        {
            return TsvFile.Keys.ElementAt(targetFile);
        }
        public static string GetFile()
        {
            return TsvFile[GetTSVFileName()];
        }
        private static string ResourcesConfigPath
        {
            // A Resources.Load path, which takes no folder or extension, so the bare config name
            // is enough.
            get { return GetFile(); }
        }

        private static string DefaultEditorTSVPath
        {
            get { return Application.dataPath + "/MIVEFEN/GoogleDriveAccess/Resources/TSV/"; }
        }

        private static string DefaultExternalTSVPath
        {
            get { return Application.persistentDataPath + "/MIVEFEN/GoogleDriveAccess/TSV/"; }
        }

        static string externalTSVPath;
        public static string ExternalTSVPath
        {
            // An empty or unset value falls back to the persistent-data default.
            get { return string.IsNullOrEmpty(externalTSVPath) ? DefaultExternalTSVPath : externalTSVPath; }
            private set { externalTSVPath = value; }
        }

        private static string ExternalConfigPath
        {
            get
            {
                // Each sheet list keeps its own downloaded config, named like its Resources config.
                return ExternalTSVPath + GetFile() + ".json";
            }
        }
        private static readonly string TSVFileExtension = ".txt";
        
        [SerializeField]
        TSVFileList files = new TSVFileList();

        protected override void Init()
        {
            // Load runs before the request helpers are attached, so the file list is ready when
            // this object finishes setting up.
            base.Init();
            Load();

            // Puts the auth and request singletons under this object in the hierarchy.
            AuthManager.Instance.SetParent(transform);
            Requester.Instance.SetParent(transform);
        }

        #region Basic Data Managament
        public TSVFileList Files
        {
            get { return files; }
        }

        public void SaveTSV(string internalName, string tsvText)
        {
            // In the editor the text goes to the project folder. Outside it, the text goes to the
            // external folder.
            bool external = !FileHelper.IsEditor();
            FileHelper.WriteAllText(GetTSVPath(internalName, external), tsvText);
            // The config is saved right after the date is stamped so the new date is kept.
            files[internalName].modifiedDate = DateTime.Now;
            Save();
        }

        public TSVData LoadTSV(string internalName)
        {
            TSVFile tsvFile;
            tsvFile = files[internalName];
            if (tsvFile != null)
            {
                // Outside the editor a downloaded external copy wins. Failing that, a file stored
                // under Resources is read as a packed TextAsset, and anything else is read
                // straight from disk. Returns null when files gives no entry or the Resources
                // asset is missing.
                bool external = !FileHelper.IsEditor() && FileHelper.DoesFileExist(GetTSVPath(internalName, true));
                bool useResources = !external && !FileHelper.IsEditor() && GetTSVPath(internalName, false).Contains("Resources/");
                string text = null;
                if (useResources)
                {
                    string resourcesPath = GetResourcesTSVPath(internalName);
                    TextAsset textAsset = Resources.Load<TextAsset>(resourcesPath);
                    if (textAsset)
                    {
                        text = textAsset.text;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    text = FileHelper.ReadAllText(GetTSVPath(internalName, external));
                }
                // Parses with the header line set for this file.
                return TSVData.GetDataFromTSVText(text, tsvFile.descriptorRow);
            }
            return null;
        }

        public void DownloadTSV(string internalName, Action onSuccess, Action<string> onFailure)
        {
            TSVFile tsvFile;
            // A name that is not listed starts nothing and calls neither callback.
            if (Files.TryGetValue(internalName, out tsvFile))
            {
                tsvFile.status = FileUpdateStatus.Working;
                // A file with no id of its own uses the list's shared spreadsheet id.
                var id = string.IsNullOrEmpty(tsvFile.id) ? files.spreadsheetId : tsvFile.id;
                Requester.Instance.StartRequest<AuthorizedRequest>(GetUrlForTSV(id, tsvFile.gid),
                    (data) => { OnDownloadSuccess(internalName, data, onSuccess); },
                    (reason) => { OnDownloadFailure(internalName, reason, onFailure); },
                    (progress) => { OnDownloadProgressChange(internalName, progress); });
            }
        }

        void OnDownloadProgressChange(string internalName, float progress)
        {
            Files[internalName].progress = progress;
        }

        void OnDownloadSuccess(string internalName, string data, Action finishAction)
        {
            // Writes the text and saves the config before the status becomes Ready and onSuccess
            // runs.
            SaveTSV(internalName, data);
            Files[internalName].status = FileUpdateStatus.Ready;
            if (finishAction != null)
            {
                finishAction();
            }
        }

        void OnDownloadFailure(string internalName, string reason, Action<string> finishAction)
        {
            // Only the status changes. The TSV text and config already on disk are left as they
            // were.
            Files[internalName].status = FileUpdateStatus.Error;
            if (finishAction != null)
            {
                finishAction(reason);
            }
        }
        #endregion

        #region Access Operations
        public void ClearCache()
        {
            // This applies only outside the editor. The directory is cleared only if it lies
            // inside persistentDataPath, so an external path set elsewhere is never wiped.
            if (!FileHelper.IsEditor())
            {
                if (!ExternalTSVPath.Contains(Application.persistentDataPath))
                {
                    return;
                }
                FileHelper.ClearDirectory(ExternalTSVPath);
                // The external config sits in the cleared directory, so this Load falls back to
                // the Resources config.
                Load();
            }
        }

        public void Save()
        {
            bool external = !FileHelper.IsEditor();

            if (external)
            {
                FileHelper.WriteAllText(ExternalConfigPath, files.ToJson());
            }
            else if (FileHelper.IsEditor())
            {
                // Prefers the path of the config asset that already exists, then the default path.
                string editorConfigPath = FindEditorConfigPath() ?? DefaultEditorConfigPath;
                FileHelper.WriteAllText(editorConfigPath, files.ToJson());
            }
        }

        public void Load()
        {
            // In the editor the Resources config is always read, even if an external one exists.
            bool exists = !FileHelper.IsEditor() && FileHelper.DoesFileExist(ExternalConfigPath);
            string json = string.Empty;
            if (exists)
            {
                json = FileHelper.ReadAllText(ExternalConfigPath);
            }
            else
            {
                TextAsset asset = Resources.Load<TextAsset>(ResourcesConfigPath);
                if (!asset)
                {
                    // With no config asset, an empty list is saved and the asset database is
                    // refreshed so the file can be loaded. If it still cannot be loaded, the new
                    // empty list is kept.
                    files = new TSVFileList();
                    Save();
                    FileHelper.RefreshIfEditor();
                    asset = Resources.Load<TextAsset>(ResourcesConfigPath);
                    if (!asset)
                    {
                        return;
                    }
                }
                json = asset.text;
            }
            files = TSVFileList.FromJson(json);
        }
        #endregion

        #region Editor Specifics
        /// <summary>
        /// Returns the editor asset path of the selected config, or null when no such asset loads.
        /// </summary>
        public string FindEditorConfigPath()
        {
            string result = null;
            TextAsset config = Resources.Load<TextAsset>(ResourcesConfigPath);
            if (!config)
            {
                result = null;
            }
            else
            {
                result = FileHelper.GetEditorAssetPath(config);
            }
            return result;
        }

        public string FindEditorTSVPath()
        {
            // An override set in the config wins. Otherwise TSV files sit in a TSV folder next to
            // the config, so ".../Resources/tsvcfg.json" gives ".../Resources/TSV/".
            if (string.IsNullOrEmpty(files.editorTSVStorageOverride))
            {
                string path = FindEditorConfigPath();
                if (path != null)
                {
                    path = path.Replace(ResourcesConfigPath + ".json", string.Empty) + "TSV/";
                }
                return path;
            }
            return files.editorTSVStorageOverride;
        }
        #endregion

        /// <summary>
        /// External paths use the external folder. Internal paths use the editor folder when one is
        /// found, else the default Resources/TSV folder. Every path ends in ".txt".
        /// </summary>
        public string GetTSVPath(string name, bool external)
        {
            if (external)
            {
                return ExternalTSVPath + name + TSVFileExtension;
            }
            string editorPath = FileHelper.IsEditor() ? FindEditorTSVPath() : null;
            string path = editorPath ?? DefaultEditorTSVPath;
            path += name + TSVFileExtension;
            return path;
        }

        private string GetResourcesTSVPath(string internalName)
        {
            string path = GetTSVPath(internalName, false);
            // Cuts the path after the last "Resources/" and drops ".txt", so
            // ".../Resources/TSV/sheet.txt" becomes "TSV/sheet", the form Resources.Load expects.
            int startIndex = path.LastIndexOf("Resources/") + "Resources/".Length;
            int length = path.Length - startIndex;
            if (path.EndsWith(TSVFileExtension))
            {
                length -= TSVFileExtension.Length;
            }
            path = path.Substring(startIndex, length);
            return path;
        }

        private string GetUrlForTSV(string id, string gid)
        {
            // Builds the spreadsheet export request for the given document id and sheet gid,
            // asking for TSV format.
            return "https://docs.google.com/spreadsheets/export?id=" + id + "&gid=" + gid + "&exportFormat=tsv";
        }

    }
}

/// <summary>
/// Runs a routine as a coroutine on a host behaviour and calls finishAction once the routine ends.
/// </summary>
public class UniversalCoroutine
{
    readonly IEnumerator routine;
    MonoBehaviour anchorBehaviour;
    Coroutine coro, innerCoro;
    Action finishAction;

    UniversalCoroutine(MonoBehaviour anchorBehaviour, IEnumerator _routine, Action finishAction)
    {
        this.routine = _routine;
        this.anchorBehaviour = anchorBehaviour;
        this.finishAction = finishAction;
    }

    public static UniversalCoroutine Start(MonoBehaviour anchorBehaviour, IEnumerator _routine, Action finishAction = null)
    {
        UniversalCoroutine universalCoroutine = new UniversalCoroutine(anchorBehaviour, _routine, finishAction);
        universalCoroutine.Start();
        return universalCoroutine;
    }

    private void Start()
    {
        // The proxy coroutine is kept so that Stop can cancel it.
        coro = anchorBehaviour.StartCoroutine(GetProxyRoutine());
    }

    private IEnumerator GetProxyRoutine()
    {
        // Waits for the inner coroutine to complete before Finish runs.
        yield return innerCoro = anchorBehaviour.StartCoroutine(routine);
        Finish();
    }

    public void Stop()
    {
        // Skips stopping when the anchor is already destroyed. The routine runs as its own
        // coroutine, so it is stopped along with the proxy.
        if (coro != null && anchorBehaviour)
        {
            anchorBehaviour.StopCoroutine(coro);
            anchorBehaviour.StopCoroutine(innerCoro);
        }
    }

    public void Finish()
    {
        // The callback runs before the coroutines are stopped.
        if (finishAction != null)
        {
            finishAction();
        }
        Stop();
    }

    /// <summary>
    /// Moves the routine forward one step, and finishes once it has no more steps.
    /// </summary>
    void EditorUpdate()
    {
        if (!routine.MoveNext())
        {
            Finish();
        }
    }

    /// <summary>
    /// Waits in unscaled real time, so a Time.timeScale of 0 does not stall it. It yields once per
    /// frame and ends on the first frame at or past start plus time.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}
