using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SavegamePro
{
    /// <summary>
    /// Configuration file for SavegamePro.
    /// </summary>
    public class SavegameSettings
    {
        /// <summary>
        /// This is the name without an extension. The extension is appended separately.
        /// </summary>
        public string Filename { get; }

        /// <summary>
        /// Path to storage folder; do not append with additional slash.
        /// </summary>
        public string Filepath { get; }

        /// <summary>
        /// Default: .sav
        /// </summary>
        public string FileExtension { get; }

        /// <summary>
        /// Set to true to save to disk after every <see cref="Savegame.Save(string,object)"/>
        /// </summary>
        public bool WriteOnSave { get; set; }

        /// <summary>
        /// Stores savegame values in a single file.
        /// </summary>
        /// <param name="filename">A unique filename for your savegame file.</param>
        /// <example>filename="gamestate_w11l32"
        /// will result in a file titled gamestate_w1l32.sav only containing variables which belong to this savegame
        /// (saved with the corresponding savegame instance).</example>
        public string FullFilePath => Filepath + "/" + Filename + FileExtension;

        /// <summary>
        /// Please do not append the path with a slash (/) ending.
        /// </summary>
        /// <param name="filename">A unique filename for your savegame file.</param>
        /// <param name="filepath">e.g.<c>Application.persistentDataPath + "/savegames"</c></param>
        /// <example>filename="gamestate_w11l32"; filepath="c:\some_local_path\"
        /// will result in a file titled gamestate_w1l32.sav only containing variables which belong to this savegame
        /// (saved with the corresponding savegame instance).</example>
        public SavegameSettings(string filename, string filepath, string fileExtension)
        {
            Filename = filename;
            Filepath = filepath;
            FileExtension = fileExtension;
            // This is off by default, so changes reach disk only through an explicit WriteToDisk.
            WriteOnSave = false;
        }

        /// <inheritdoc cref="SavegameSettings(string, string, string)"/>>
        public SavegameSettings(string filename, string filepath) : this(filename, filepath, ".sav") { }

        /// <inheritdoc cref="SavegameSettings(string,string)"/>>
        public SavegameSettings(string filename) : this(filename, Application.persistentDataPath + "/savegames", ".sav") { }
    }
}
