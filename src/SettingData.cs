/*
 * Holds the application's per-user settings, which hold only the language, as one shared instance,
 * and saves and restores it as XML, as binary in a file, or as binary in the registry. Each loader
 * replaces Instance with the object it reads, and each saver writes whatever Instance holds. Files
 * live in a DCmA folder under the user's documents and the registry value under the current user's
 * software key. The XML pair reports errors in a message box, while the binary and registry pairs
 * let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DCmALink
{
    [Serializable]
    public class SettingData
    {
        // ---------------------------------- メンバー ------------------------------
        #region メンバー
        private int _language;

        /// <summary>
        /// Static and so not part of any serialized form; loaders swap it through Instance.
        /// </summary>
        [NonSerialized]
        private static SettingData _instance;
        #endregion

        // ---------------------------------- プロパティ ----------------------------
        #region プロパティ
        public int Language
        {
            set
            {
                _language = value;
            }
            get
            {
                return _language;
            }
        }

        [XmlIgnore]
        public static SettingData Instance
        {
            get
            {
                // Created lazily with default field values (language 0) until a loader or
                // setDefault assigns real ones.
                if (_instance == null)
                {
                    _instance = new SettingData();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        #endregion

        // ---------------------------------- メソッド ------------------------------
        #region LoadFromXmlFile
        public static void LoadFromXmlFile()
        {
            FileStream fs = null;
            string settingPath = GetSettingPath();
            bool bFix = false;

            // 設定ファイルが存在しない場合はデフォルト設定ファイルから取得する
            if (File.Exists(settingPath))
            {
                bFix = true;
            }
            else
            {
                // The default file is only read here, never copied to the config path, so the
                // config file is still absent after this branch.
                settingPath = GetDefaultSettingPath();
                bFix = File.Exists(settingPath);
            }

            if (bFix)
            {
                try
                {
                    fs = new FileStream(settingPath, FileMode.Open, FileAccess.Read);
                    XmlSerializer ser = new XmlSerializer(typeof(SettingData));
                    object obj = ser.Deserialize(fs);
                    fs.Close();
                    // Instance is replaced only after a full deserialize; on any error the
                    // previous settings stay and the message box reports it.
                    Instance = (SettingData)obj;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, APP.NAME,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            else
            {
                // 設定ファイルが異常の場合はデフォルトファイルを作成する
                try
                {
                    if (!File.Exists(MyDocument))
                    {
                        Directory.CreateDirectory(MyDocument);
                    }
                    // Reached when neither file exists: defaults are written to the default path,
                    // since settingPath now points there.
                    Instance.setDefault();
                    fs = new FileStream(settingPath, FileMode.Create, FileAccess.ReadWrite);
                    XmlSerializer ser = new XmlSerializer(typeof(SettingData));
                    ser.Serialize(fs, Instance);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, APP.NAME,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                // 設定ファイルはバックアップとして
                if (File.Exists(settingPath))
                {
                    // Copies the just-written defaults to the config path, so the next load reads
                    // the config file directly. For product name P, ...\DCmA\P_default is created
                    // and copied to ...\DCmA\P_config.
                    File.Copy(settingPath, GetSettingPath());
                }
            }
        }
        #endregion

        #region SaveToXmlFile
        public static void SaveToXmlFile()
        {
            string settingPath = GetSettingPath();
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file, so the whole file is rewritten from
                // Instance.
                fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write);
                XmlSerializer ser = new XmlSerializer(typeof(SettingData));
                ser.Serialize(fs, Instance);
                fs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, APP.NAME,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        #endregion

        #region LoadFromBinaryFile
        public static void LoadFromBinaryFile()
        {
            string settingPath = GetSettingPath();

            if (File.Exists(settingPath))
            {
                FileStream fs = new FileStream(settingPath, FileMode.Open, FileAccess.Read);
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder limits what this file may deserialize to SettingData itself.
                    bf.Binder = new SettingDataBinder();
                    object obj = bf.Deserialize(fs);
                    Instance = (SettingData)obj;
                }
                finally
                {
                    fs.Close();
                }
            }
            else
            {
                // With no file, defaults are applied to the current instance and written out, so
                // later loads find a file.
                Instance.setDefault();
                FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.ReadWrite);
                BinaryFormatter cf = new BinaryFormatter();
                cf.Serialize(fs, Instance);
                fs.Close();
            }
        }
        #endregion

        #region SaveToBinaryFile
        public static void SaveToBinaryFile()
        {
            string settingPath = GetSettingPath();
            // Same path as the XML methods, so the file holds whichever format was written last.
            FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write);
            try
            {
                // バイナリ形式でシリアル化する
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, Instance);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion

        #region LoadFromRegistry
        public static void LoadFromRegistry()
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SettingDataBinder();
            // CreateSubKey opens the key, or creates it empty when absent.
            RegistryKey key = GetSettingRegistry();
            try
            {
                // Any cast or deserialize failure propagates to the caller; finally still closes
                // the key.
                byte[] settingData = (byte[])key.GetValue("");
                MemoryStream ms = new MemoryStream(settingData, false);
                Instance = (SettingData)bf.Deserialize(ms);
                ms.Close();
            }
            finally
            {
                key.Close();
            }
        }
        #endregion

        #region SaveToRegistry
        public static void SaveToRegistry()
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Serializes to memory first, so the registry key is opened only once the bytes are
            // ready.
            bf.Serialize(ms, Instance);

            RegistryKey key = GetSettingRegistry();
            // Stored as a binary value; LoadFromRegistry reads the same value back through the
            // binder.
            key.SetValue("", ms.ToArray());
            ms.Close();
            key.Close();
        }
        #endregion

        #region GetSettingPath ユーザーごとの設定を保障する
        private static string GetSettingPath()
        {
            // Gives <documents>\DCmA\<ProductName>_config, one file per Windows user since the
            // documents folder is per user.
            string fileName = MyDocument + "\\" + Application.ProductName + "_config";
            return fileName;
        }

        private static string GetDefaultSettingPath()
        {
            string fileName = MyDocument + "\\" + Application.ProductName + "_default";
            return fileName;
        }
        #endregion

        #region GetSettingRegistry ユーザーごとの設定を保障する
        private static RegistryKey GetSettingRegistry()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\" + Application.CompanyName + "\\" + Application.ProductName);
            return rk;
        }
        #endregion

        #region その他
        /// <summary>
        /// Per-user documents folder plus a DCmA subfolder; the XML loader creates it before
        /// writing defaults.
        /// </summary>
        private static string MyDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DCmA";

        public void setDefault()
        {
            // Language is the only setting, so this is the whole default state.
            Language = LANGUAGE.JAPANESE;
        }
        #endregion

        #region SettingDataBinder
        private sealed class SettingDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matches on full type name only; the assembly named in the data is ignored.
                if (typeName == typeof(SettingData).FullName)
                {
                    return typeof(SettingData);
                }
                // Any other type named in the stream stops deserialization with the type name as
                // message.
                throw new SerializationException(typeName);
            }
        }
        #endregion
    }
}
