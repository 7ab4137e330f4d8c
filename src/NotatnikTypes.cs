/*
 * Holds the enumerations, delegate signatures and static string constants shared across the
 * application. Nothing here has logic beyond string concatenation when the type is initialized.
 */
using System.Security.Cryptography;

namespace Notatnik
{
#region "Notatnik environment enumerations & delegates"

    /// <summary>
    /// All the enums use int with implicit numbering from 0, so Unknown, None and Success are the
    /// default values of fresh fields.
    /// </summary>
    public enum NotatnikUpdateMethod : int { Unknown, Automatic, Manual };

    /// <summary>
    /// Handlers set the ref Update flag to pass their decision back to the code that raised the
    /// event.
    /// </summary>
    public delegate void NotatnikUpdateAvailableEvent(object sender, string title, 
                                                      string content, ref bool Update);

    public enum NotatnikRecoverEntryType : int { None, IndexFileMissing, SettingsFileMissing, 
                                                 UpToDateBackup, DeletedNoteBackup, PreviousRevisionBackup,
                                                 MissingInIndexFile };
    
    public enum NotatnikEnvironmentPreparationResult : int { Success, BadIndexRepaired, 
                                                             ConfigDirectoryRepaired, ModeDetectionFailure };
#endregion

#region "Notatnik constants"
    
    public static class NotatnikConsts
    {
        public static string VendorName    = "Talvelix";
        public static string ProductName   = "CupNotes";
        public static string ProductVersionShort = "1.0";
        public static string ProductVersionLong = "1.0.16";
        public static string ProductEditionName = "SGX";
        public static string ProductCopyright   = "Copyright (C) 2012 Talvelix Group";
        public static string ProductReleaseDate = "November 6, 2012";

        public static string ProductPage   = "http://www.talvelix.example/products/cupnotes/";

        /// <summary>
        /// Static fields initialize in declaration order, so ProductPage and ProductVersionLong
        /// must stay above this line. Otherwise the concatenation sees null and contributes empty
        /// pieces.
        /// </summary>
        public static string ProductPageUpdFlag = ProductPage + "?ver=" + ProductVersionLong;

        /// <summary>
        /// This path is relative to the current user's hive. The license manager opens this subkey
        /// but never creates it, and it keeps RegistryLicenseKeyName under it.
        /// </summary>
        public static string RegistryHome          = "Software\\Talvelix\\CupNotes";
        public static string RegistryAutorun       = @"Software\Microsoft\Windows\CurrentVersion\Run";
        public static string RegistryAutorunKeyName = "Talvelix CupNotes Autorun";
        public static string RegistryFirstRunKeyName = "FirstRun";
        public static string RegistryFirstRunKeyValue = "1";
        public static string RegistryLicenseKeyName   = "License";

    }

#endregion

#region "Notatnik custom event"

    public delegate void NotatnikNoteCloseEvent (object sender);
    public delegate void NotatnikNoteProtChangedEvent (object sender);
    public delegate void NotatnikLockedTabUnlockClickedEvent (object sender);

    public delegate void SearchEvent (object sender, string searchPattern);
#endregion   

    
}
