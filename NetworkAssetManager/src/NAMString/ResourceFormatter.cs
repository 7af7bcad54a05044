/*
 * Looks up localized user-interface text from a separate language assembly loaded on first use. A
 * nested singleton builds one ResourceManager from the current UI culture's two-letter language
 * code. It loads Lang-xx.dll from the Lang folder under the application startup path and falls
 * back to the English assembly when that load throws. Both GetString overloads read through that
 * shared manager; the plain one turns any exception into "<Missing>", while the formatting one
 * lets exceptions escape. Each named method passes its own name as a literal key to the plain
 * overload. The culture is read only when the manager is first built, so later changes to
 * CurrentUICulture do not switch the loaded language.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;


namespace NAMString
{
  /// <summary>
  /// ResourceFormatter ensures access to multi language resources.
  /// see /Lang/Lang.xls for language resolution and assemblies (multi language *.dll's) creation
  /// </summary>
  internal class ResourceFormatter
  {
    #region private Class
    /// <summary>
    /// Ensure Singleton for ResourceManager.
    /// </summary>
    private class ResourceManagerSingleton
    {
      /// <summary>
      /// Null until the first read of Instance. It stays null if CreateInstance throws, so the next
      /// access tries the whole load again.
      /// </summary>
      private static ResourceManager _instance;

      /// <summary>
      /// Private constructor: the class is never instantiated and is used only through its static
      /// members.
      /// </summary>
      private ResourceManagerSingleton()
      {
      }


      /// <summary>
      /// factory for creation of resource manager.
      /// Called out if singleton is not created already.
      /// Factory for multilanguage resources strings. The
      /// resource assembly is supposed to be named for example "Lang-sv.dll".
      /// Where "sv" is the two letter language code from ISO 639.
      /// </summary>
      /// <returns>A culture specific ResourceManager</returns>
      protected static ResourceManager CreateInstance()
      {
        Assembly assembly = null;

        // For a UI culture of de-DE this yields "de", so the file becomes "Lang-de.dll" and the
        // base name "Lang_de.Resource". The file name uses a dash and the resource name an
        // underscore.
        String culture_name = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
        String dll_name = "Lang-" + culture_name + ".dll";
        // ResourceManager looks for an embedded resource named from this base name plus
        // ".resources", so it must match how the language assembly was built.
        String resource_name = "Lang_" + culture_name + ".Resource";

        try
        {
          // Assembly.LoadFile needs an absolute path, which is why the path is built from the
          // executable's startup folder. Any exception here, whether a missing file or an
          // unloadable one, is treated as the language being unavailable.
          assembly = Assembly.LoadFile( Application.StartupPath + "\\Lang\\" + dll_name );
        }
        catch ( Exception )
        {
          // language is not available
          dll_name = "Lang-en.dll";
          // The English base name must be switched together with the file name, or the manager
          // would search the English assembly for the other language's resources.
          resource_name = "Lang_en.Resource";
          // This second load is not guarded. If the English assembly also fails, the exception
          // leaves CreateInstance and nothing is cached.
          assembly = Assembly.LoadFile( Application.StartupPath + "\\Lang\\" + dll_name );
        }
        // Constructing the manager does not read any resources. A wrong base name only shows up
        // later, when a GetString call throws MissingManifestResourceException.
        return  new ResourceManager( resource_name, assembly );
      }

      /// <summary>
      /// returns the wanted resourcemanager for language resolution.
      /// </summary>
      public static ResourceManager Instance
      {
        get
        {
          // Locking on the type object lets only one thread run CreateInstance, so concurrent
          // first calls cannot build two managers. The lock is taken on every read, not only the
          // first.
          lock ( typeof( ResourceManagerSingleton ) )
          {
            if ( _instance == null )
            {
              _instance = CreateInstance();
            }
          }
          // Once assigned, the field is never replaced, so every caller shares the same manager
          // for the life of the process.
          return _instance;
        }
      }
    }
    #endregion
    #region Instance methods
    /// <summary>
    /// Get a string from the resource with given identifier.
    /// Internal useage, for normal formatter useage refer to methods below
    /// </summary>
    public static String GetString(String resourceId)
    {
      try
      {
        // ResourceManager.GetString returns null for a key the resource set lacks. In that case
        // null, not "<Missing>", reaches the caller.
        return ResourceManagerSingleton.Instance.GetString( resourceId );
      }
      catch
      {
        // Reached for any exception, including a failed load of both language assemblies or a
        // resource set that cannot be found. The UI then shows this marker instead of crashing.
        return( "<Missing>" );
      }
    }

    /// <summary>
    /// Get a string from the resource with given identifier.
    /// All of the "objects" will be formatted into their equivalent strings and placed
    /// into the original strings placeholders. A placeholder is represented as:
    /// {0:format} where 0 is a numerical index for the sent string parameter starting
    /// from 0. The format is optional and can be used like regular formatting strings
    /// to format numbers for example.
    /// </summary>
    public static String GetString(String resourceId, params object[] objects)
    {
      // Unlike the plain overload, this call has no try block, so load and lookup failures
      // propagate to the caller.
      string resource_text = ResourceManagerSingleton.Instance.GetString(resourceId);

      // For the text "Scanned {0} of {1}" with arguments 3 and 10, the result is "Scanned 3 of
      // 10". A null text from an unknown key makes String.Format throw ArgumentNullException. A
      // placeholder such as {2} with only two arguments throws FormatException. Numbers are
      // formatted with the current culture.
      return String.Format(resource_text, objects);
    }

    #endregion

    #region Textual Resources for MainUI

    /// <summary>
    /// Each CONTROLLER_STATUS_MESSAGE_ method returns its text through the catching overload with
    /// no arguments. A load failure therefore yields "&lt;Missing&gt;", and an unknown key yields
    /// null.
    /// </summary>
    public static String CONTROLLER_STATUS_MESSAGE_BIOS()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_BIOS");
    }
    public static String CONTROLLER_STATUS_MESSAGE_CDROM()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_CDROM");
    }
    public static String CONTROLLER_STATUS_MESSAGE_COMPUTER()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_COMPUTER");
    }
    public static String CONTROLLER_STATUS_MESSAGE_DISKINFO()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_DISKINFO");
    }
    public static String CONTROLLER_STATUS_MESSAGE_ENVVARS()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_ENVVARS");
    }
    public static String CONTROLLER_STATUS_MESSAGE_HOTFIX()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_HOTFIX");
    }
    public static String CONTROLLER_STATUS_MESSAGE_IPROUTES()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_IPROUTES");
    }
    public static String CONTROLLER_STATUS_MESSAGE_LOGDRIVE()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_LOGDRIVE");
    }
    public static String CONTROLLER_STATUS_MESSAGE_MACHFOUND()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_MACHFOUND");
    }
    public static String CONTROLLER_STATUS_MESSAGE_MEMORY()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_MEMORY");
    }
    public static String CONTROLLER_STATUS_MESSAGE_MONITOR()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_MONITOR");
    }
    public static String CONTROLLER_STATUS_MESSAGE_MOTHERBOARD()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_MOTHERBOARD");
    }
    public static String CONTROLLER_STATUS_MESSAGE_MULTIMEDIA()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_MULTIMEDIA");
    }
    public static String CONTROLLER_STATUS_MESSAGE_NETWORKADAPTER()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_NETWORKADAPTER");
    }
    public static String CONTROLLER_STATUS_MESSAGE_OS()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_OS");
    }
    public static String CONTROLLER_STATUS_MESSAGE_PRINTER()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_PRINTER");
    }
    public static String CONTROLLER_STATUS_MESSAGE_PROCESS()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_PROCESS");
    }
    public static String CONTROLLER_STATUS_MESSAGE_PROCESSOR()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_PROCESSOR");
    }
    /// <summary>
    /// Follows the same pattern as the other status texts; the returned string is used as stored,
    /// with no placeholder substitution.
    /// </summary>
    public static String CONTROLLER_STATUS_MESSAGE_SCANCOMPLETE()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_SCANCOMPLETE");
    }
    public static String CONTROLLER_STATUS_MESSAGE_SERVICES()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_SERVICES");
    }
    public static String CONTROLLER_STATUS_MESSAGE_SHARE()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_SHARE");
    }
    public static String CONTROLLER_STATUS_MESSAGE_SOFTWARE()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_SOFTWARE");
    }
    public static String CONTROLLER_STATUS_MESSAGE_STARTUP()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_STARTUP");
    }
    public static String CONTROLLER_STATUS_MESSAGE_USERGRPS()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_USERGRPS");
    }
    public static String CONTROLLER_STATUS_MESSAGE_VIDEO()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_VIDEO");
    }
    public static String CONTROLLER_STATUS_MESSAGE_WMICOLLECT()
    {
      return GetString("CONTROLLER_STATUS_MESSAGE_WMICOLLECT");
    }
    /// <summary>
    /// The lookup uses the string literal, not the method name. Renaming a method leaves its key
    /// unchanged, but editing the literal changes which resource entry is read.
    /// </summary>
    public static String CREDENTIAL_DIALOG_BTNCLOSE()
    {
      return GetString("CREDENTIAL_DIALOG_BTNCLOSE");
    }
    public static String CREDENTIAL_DIALOG_BTNDELETE()
    {
      return GetString("CREDENTIAL_DIALOG_BTNDELETE");
    }
    public static String CREDENTIAL_DIALOG_BTNNEW()
    {
      return GetString("CREDENTIAL_DIALOG_BTNNEW");
    }
    public static String CREDENTIAL_DIALOG_BTNSAVE()
    {
      return GetString("CREDENTIAL_DIALOG_BTNSAVE");
    }
    public static String CREDENTIAL_DIALOG_CREDDETGRPBX()
    {
      return GetString("CREDENTIAL_DIALOG_CREDDETGRPBX");
    }
    public static String CREDENTIAL_DIALOG_CREDGRPBX()
    {
      return GetString("CREDENTIAL_DIALOG_CREDGRPBX");
    }
    public static String CREDENTIAL_DIALOG_LBLCREDNAME()
    {
      return GetString("CREDENTIAL_DIALOG_LBLCREDNAME");
    }
    public static String CREDENTIAL_DIALOG_LBLNOTE()
    {
      return GetString("CREDENTIAL_DIALOG_LBLNOTE");
    }
    public static String CREDENTIAL_DIALOG_LBLPASSWORD()
    {
      return GetString("CREDENTIAL_DIALOG_LBLPASSWORD");
    }
    public static String CREDENTIAL_DIALOG_LBLUSERNAME()
    {
      return GetString("CREDENTIAL_DIALOG_LBLUSERNAME");
    }
    /// <summary>
    /// Message-box texts are returned raw. Because String.Format is never applied here, any braces
    /// in the stored text remain literal characters.
    /// </summary>
    public static String CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM()
    {
      return GetString("CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM");
    }
    public static String CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM_HEADER()
    {
      return GetString("CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM_HEADER");
    }
    public static String CREDENTIAL_DIALOG_MSGBOX_SAVEERR()
    {
      return GetString("CREDENTIAL_DIALOG_MSGBOX_SAVEERR");
    }
    public static String CREDENTIAL_DIALOG_TEXT()
    {
      return GetString("CREDENTIAL_DIALOG_TEXT");
    }
    /// <summary>
    /// The DOMAIN_DIALOG_ keys follow the same single-argument pattern, so a caller needing
    /// substituted values must use the params overload instead.
    /// </summary>
    public static String DOMAIN_DIALOG_BTNCANCEL()
    {
      return GetString("DOMAIN_DIALOG_BTNCANCEL");
    }
    public static String DOMAIN_DIALOG_BTNOK()
    {
      return GetString("DOMAIN_DIALOG_BTNOK");
    }
    public static String DOMAIN_DIALOG_LBLDOMAINNAME()
    {
      return GetString("DOMAIN_DIALOG_LBLDOMAINNAME");
    }
    public static String DOMAIN_DIALOG_TEXT()
    {
      return GetString("DOMAIN_DIALOG_TEXT");
    }
    /// <summary>
    /// The HOSTNAME_ keys are not all shaped the same: only HOSTNAME_DIALOG_TEXT carries the
    /// _DIALOG_ part. Each literal must match its resource entry exactly.
    /// </summary>
    public static String HOSTNAME_BTN_CANCEL()
    {
      return GetString("HOSTNAME_BTN_CANCEL");
    }
    public static String HOSTNAME_BTN_OK()
    {
      return GetString("HOSTNAME_BTN_OK");
    }
    public static String HOSTNAME_DIALOG_TEXT()
    {
      return GetString("HOSTNAME_DIALOG_TEXT");
    }
    public static String HOSTNAME_LBLNAME()
    {
      return GetString("HOSTNAME_LBLNAME");
    }
    /// <summary>
    /// The MAINUI_ keys cover a long run of texts. Each call takes the singleton lock, so reading
    /// many labels in a row is a series of short locked reads of the same cached manager.
    /// </summary>
    public static String MAINUI_DIALOG_CB_EXPAND_ALL()
    {
      return GetString("MAINUI_DIALOG_CB_EXPAND_ALL");
    }
    /// <summary>
    /// The three column-header keys differ only by their trailing digit, so each header needs its
    /// own entry in every language assembly.
    /// </summary>
    public static String MAINUI_DIALOG_MACHINE_LIST_COLHEADER1()
    {
      return GetString("MAINUI_DIALOG_MACHINE_LIST_COLHEADER1");
    }
    public static String MAINUI_DIALOG_MACHINE_LIST_COLHEADER2()
    {
      return GetString("MAINUI_DIALOG_MACHINE_LIST_COLHEADER2");
    }
    public static String MAINUI_DIALOG_MACHINE_LIST_COLHEADER3()
    {
      return GetString("MAINUI_DIALOG_MACHINE_LIST_COLHEADER3");
    }
    public static String MAINUI_DIALOG_MENU_FILE_EXIT()
    {
      return GetString("MAINUI_DIALOG_MENU_FILE_EXIT");
    }
    public static String MAINUI_DIALOG_MENU_FILE_HEADER()
    {
      return GetString("MAINUI_DIALOG_MENU_FILE_HEADER");
    }
    public static String MAINUI_DIALOG_MENU_HELP_ABOUT()
    {
      return GetString("MAINUI_DIALOG_MENU_HELP_ABOUT");
    }
    public static String MAINUI_DIALOG_MENU_HELP_CONTENTS()
    {
      return GetString("MAINUI_DIALOG_MENU_HELP_CONTENTS");
    }
    public static String MAINUI_DIALOG_MENU_HELP_HEADER()
    {
      return GetString("MAINUI_DIALOG_MENU_HELP_HEADER");
    }
    public static String MAINUI_DIALOG_MENU_HELP_INDEX()
    {
      return GetString("MAINUI_DIALOG_MENU_HELP_INDEX");
    }
    public static String MAINUI_DIALOG_MENU_HELP_SEARCH()
    {
      return GetString("MAINUI_DIALOG_MENU_HELP_SEARCH");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_ADD_DOMAIN()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_ADD_DOMAIN");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_ADD_FILE()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_ADD_FILE");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_ADD_HOSTNAME()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_ADD_HOSTNAME");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_ADD_IPRANGE()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_ADD_IPRANGE");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_CRED_CONF()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_CRED_CONF");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_CRED_MAP()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_CRED_MAP");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_DELETE()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_DELETE");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_FINDMACHINE()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_FINDMACHINE");
    }
    public static String MAINUI_DIALOG_MENU_MACHINE_HEADER()
    {
      return GetString("MAINUI_DIALOG_MENU_MACHINE_HEADER");
    }
    public static String MAINUI_DIALOG_MENU_REPORTS_CHARTS()
    {
      return GetString("MAINUI_DIALOG_MENU_REPORTS_CHARTS");
    }
    /// <summary>
    /// This key is spelled REPORT_DETAILED, without the S that its neighbour REPORTS_CHARTS has,
    /// and the resource entry must use the same spelling.
    /// </summary>
    public static String MAINUI_DIALOG_MENU_REPORT_DETAILED()
    {
      return GetString("MAINUI_DIALOG_MENU_REPORT_DETAILED");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_ALL()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_ALL");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_DELETE_CUR()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_DELETE_CUR");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_DELETE_OLD()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_DELETE_OLD");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_HEADER()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_HEADER");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_SELECTED_COM()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_SELECTED_COM");
    }
    public static String MAINUI_DIALOG_MENU_SCAN_SYS_INFO()
    {
      return GetString("MAINUI_DIALOG_MENU_SCAN_SYS_INFO");
    }
    public static String MAINUI_DIALOG_MENU_TOOLS_DEBUG_VIEW()
    {
      return GetString("MAINUI_DIALOG_MENU_TOOLS_DEBUG_VIEW");
    }
    public static String MAINUI_DIALOG_MENU_TOOLS_DNS_LOOKUP()
    {
      return GetString("MAINUI_DIALOG_MENU_TOOLS_DNS_LOOKUP");
    }
    public static String MAINUI_DIALOG_MENU_TOOLS_HEADER()
    {
      return GetString("MAINUI_DIALOG_MENU_TOOLS_HEADER");
    }
    public static String MAINUI_DIALOG_MENU_TOOLS_IPSCAN()
    {
      return GetString("MAINUI_DIALOG_MENU_TOOLS_IPSCAN");
    }
    public static String MAINUI_DIALOG_MENU_TOOLS_OPTIONS()
    {
      return GetString("MAINUI_DIALOG_MENU_TOOLS_OPTIONS");
    }
    public static String MAINUI_DIALOG_MSGBOX_MACHDELETE()
    {
      return GetString("MAINUI_DIALOG_MSGBOX_MACHDELETE");
    }
    public static String MAINUI_DIALOG_MSGBOX_MACHDELETE_HEADER()
    {
      return GetString("MAINUI_DIALOG_MSGBOX_MACHDELETE_HEADER");
    }
    public static String MAINUI_DIALOG_MSGBOX_OPTIONSCHANGE()
    {
      return GetString("MAINUI_DIALOG_MSGBOX_OPTIONSCHANGE");
    }
    public static String MAINUI_DIALOG_SCAN_TEXT()
    {
      return GetString("MAINUI_DIALOG_SCAN_TEXT");
    }
    public static String MAINUI_DIALOG_TAB_ENVVARS()
    {
      return GetString("MAINUI_DIALOG_TAB_ENVVARS");
    }
    public static String MAINUI_DIALOG_TAB_IPROUTES()
    {
      return GetString("MAINUI_DIALOG_TAB_IPROUTES");
    }
    public static String MAINUI_DIALOG_TAB_PROCESSES()
    {
      return GetString("MAINUI_DIALOG_TAB_PROCESSES");
    }
    public static String MAINUI_DIALOG_TAB_SERVICES()
    {
      return GetString("MAINUI_DIALOG_TAB_SERVICES");
    }
    public static String MAINUI_DIALOG_TAB_SOFTWARES()
    {
      return GetString("MAINUI_DIALOG_TAB_SOFTWARES");
    }
    public static String MAINUI_DIALOG_TAB_SYSTEM()
    {
      return GetString("MAINUI_DIALOG_TAB_SYSTEM");
    }
    public static String MAINUI_DIALOG_TAB_USERGRPS()
    {
      return GetString("MAINUI_DIALOG_TAB_USERGRPS");
    }
    public static String MAINUI_DIALOG_TEXT()
    {
      return GetString("MAINUI_DIALOG_TEXT");
    }
    /// <summary>
    /// The option-tab keys use the MAINUI_OPTIONTAB_ prefix rather than MAINUI_DIALOG_, so a search
    /// for dialog keys will not find them.
    /// </summary>
    public static String MAINUI_OPTIONTAB_INVENTORY()
    {
      return GetString("MAINUI_OPTIONTAB_INVENTORY");
    }
    public static String MAINUI_OPTIONTAB_REPORTS()
    {
      return GetString("MAINUI_OPTIONTAB_REPORTS");
    }
    /// <summary>
    /// The message-box header texts are fetched like every other key. If the language assembly
    /// fails to load, a message box title shows "&lt;Missing&gt;".
    /// </summary>
    public static String NAM_INF_MESSAGEBOX_HEADER_ERROR()
    {
      return GetString("NAM_INF_MESSAGEBOX_HEADER_ERROR");
    }
    public static String NAM_INF_MESSAGEBOX_HEADER_INFO()
    {
      return GetString("NAM_INF_MESSAGEBOX_HEADER_INFO");
    }
    /// <summary>
    /// The OPTIONS_DIALOG_ keys are read through the manager built at first use. A language chosen
    /// in the options therefore cannot take effect in this process through this class, because the
    /// cached manager keeps its original culture.
    /// </summary>
    public static String OPTIONS_DIALOG_BTNCANCEL()
    {
      return GetString("OPTIONS_DIALOG_BTNCANCEL");
    }
    public static String OPTIONS_DIALOG_BTNSAVE()
    {
      return GetString("OPTIONS_DIALOG_BTNSAVE");
    }
    public static String OPTIONS_DIALOG_LBLLANG()
    {
      return GetString("OPTIONS_DIALOG_LBLLANG");
    }
    public static String OPTIONS_DIALOG_TAB_DISKOPTIONS()
    {
      return GetString("OPTIONS_DIALOG_TAB_DISKOPTIONS");
    }
    public static String OPTIONS_DIALOG_TAB_DISKOPTIONS_DISKFREEPERCTHRESH()
    {
      return GetString("OPTIONS_DIALOG_TAB_DISKOPTIONS_DISKFREEPERCTHRESH");
    }
    public static String OPTIONS_DIALOG_TAB_LANGUAGE()
    {
      return GetString("OPTIONS_DIALOG_TAB_LANGUAGE");
    }
    public static String OPTIONS_DIALOG_TEXT()
    {
      return GetString("OPTIONS_DIALOG_TEXT");
    }
    /// <summary>
    /// The REPORT_ keys are looked up in the same resource set as every other key. A language
    /// assembly lacking only some of them returns null for those while the rest still resolve.
    /// </summary>
    public static String REPORT_DIALOG_BTNCANCEL()
    {
      return GetString("REPORT_DIALOG_BTNCANCEL");
    }
    public static String REPORT_DIALOG_BTNOK()
    {
      return GetString("REPORT_DIALOG_BTNOK");
    }
    public static String REPORT_DIALOG_TEXT()
    {
      return GetString("REPORT_DIALOG_TEXT");
    }
    public static String REPORT_TAB_CUSTOMREPORTS()
    {
      return GetString("REPORT_TAB_CUSTOMREPORTS");
    }
    public static String REPORT_TAB_CUSTOMREPORTS_DETAILEDREPORT()
    {
      return GetString("REPORT_TAB_CUSTOMREPORTS_DETAILEDREPORT");
    }
    public static String REPORT_TAB_DISKREPORTS()
    {
      return GetString("REPORT_TAB_DISKREPORTS");
    }
    public static String REPORT_TAB_DISKREPORTS_DISKUTILREPORT()
    {
      return GetString("REPORT_TAB_DISKREPORTS_DISKUTILREPORT");
    }
    public static String REPORT_TAB_DISKREPORTS_LOWDISKREPORT()
    {
      return GetString("REPORT_TAB_DISKREPORTS_LOWDISKREPORT");
    }
    public static String REPORT_TAB_EXPORTAS()
    {
      return GetString("REPORT_TAB_EXPORTAS");
    }
    public static String REPORT_TAB_INVENTORYREPORTS()
    {
      return GetString("REPORT_TAB_INVENTORYREPORTS");
    }
    public static String REPORT_TAB_INVENTORYREPORTS_HARDWARE()
    {
      return GetString("REPORT_TAB_INVENTORYREPORTS_HARDWARE");
    }
    public static String REPORT_TAB_OSREPORTS()
    {
      return GetString("REPORT_TAB_OSREPORTS");
    }
    public static String REPORT_TAB_OSREPORTS_OSINSTALLREPORT()
    {
      return GetString("REPORT_TAB_OSREPORTS_OSINSTALLREPORT");
    }
    public static String REPORT_TAB_RPTREE_CTXMENU_RPTDELETE()
    {
      return GetString("REPORT_TAB_RPTREE_CTXMENU_RPTDELETE");
    }
    /// <summary>
    /// The save-as texts for the report tab are separate keys from the SHEET_DIALOG_ save-as texts
    /// further down, so each has its own resource entry.
    /// </summary>
    public static String REPORT_TAB_SAVEAS_HTML()
    {
      return GetString("REPORT_TAB_SAVEAS_HTML");
    }
    public static String REPORT_TAB_SAVEAS_XML()
    {
      return GetString("REPORT_TAB_SAVEAS_XML");
    }
    /// <summary>
    /// The SHEET_DIALOG_ keys include several with a double underscore before FILE_SAVEAS, and
    /// resource entries must carry that exact spelling to be found.
    /// </summary>
    public static String SHEET_DIALOG_MENU_FILE()
    {
      return GetString("SHEET_DIALOG_MENU_FILE");
    }
    public static String SHEET_DIALOG_MENU_FILE_CLOSE()
    {
      return GetString("SHEET_DIALOG_MENU_FILE_CLOSE");
    }
    public static String SHEET_DIALOG_MENU_PRINT()
    {
      return GetString("SHEET_DIALOG_MENU_PRINT");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS_CSV()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS_CSV");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS_EXCELSHEET()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS_EXCELSHEET");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS_HTML()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS_HTML");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS_PDF()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS_PDF");
    }
    public static String SHEET_DIALOG_MENU__FILE_SAVEAS_XML()
    {
      return GetString("SHEET_DIALOG_MENU__FILE_SAVEAS_XML");
    }
    /// <summary>
    /// Like every wrapper here, this returns the stored text unformatted; a caller wanting values
    /// inserted must call the params overload with this key itself.
    /// </summary>
    public static String SHEET_DIALOG_MSGBOX_SAVEFILE()
    {
      return GetString("SHEET_DIALOG_MSGBOX_SAVEFILE");
    }
    public static String SHEET_DIALOG_MSGBOX_SAVEFILE_HTML_HEADER()
    {
      return GetString("SHEET_DIALOG_MSGBOX_SAVEFILE_HTML_HEADER");
    }
    public static String SHEET_DIALOG_MSGBOX_SAVEFILE_XML_HEADER()
    {
      return GetString("SHEET_DIALOG_MSGBOX_SAVEFILE_XML_HEADER");
    }
    public static String SHEET_DIALOG_TEXT()
    {
      return GetString("SHEET_DIALOG_TEXT");
    }
    /// <summary>
    /// The key is this literal, spelled USERMAOOING_, while the methods after it use USRMAPPING_. A
    /// resource entry is found only if it carries this exact spelling.
    /// </summary>
    public static String USERMAOOING_DIALOG_MSGBOX_MAP_COM()
    {
      return GetString("USERMAOOING_DIALOG_MSGBOX_MAP_COM");
    }
    public static String USRMAPPING_DIALOG_BTNCANCEL()
    {
      return GetString("USRMAPPING_DIALOG_BTNCANCEL");
    }
    public static String USRMAPPING_DIALOG_BTNCOMMIT()
    {
      return GetString("USRMAPPING_DIALOG_BTNCOMMIT");
    }
    /// <summary>
    /// This is the last wrapper. Adding a new text means adding a method whose literal matches a
    /// key present in every Lang assembly, since an assembly without it returns null for that text.
    /// </summary>
    public static String USRMAPPING_DIALOG_TEXT()
    {
      return GetString("USRMAPPING_DIALOG_TEXT");
    }
 #endregion
  }
}
