/*
 * Picks the communication factory by type name at run time: GetFactory loads DCmALink.exe from the
 * main form's execute directory, creates the named type by reflection and returns it as a
 * CommunicationFactory, whose subclasses then build the device scanner and the measure getter.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace DCmALink
{
    public abstract class CommunicationFactory
    {
        /// <summary>
        /// 通訊工具建構
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static CommunicationFactory GetFactory(string typeName)
        {
            CommunicationFactory factory = null;
            // typeName must be namespace-qualified, such as "DCmALink.UsbFactory". For an unknown
            // name, GetType returns null and CreateInstance throws. A missing main form or a wrong
            // type also throws, and every such case ends in the warning box with a null result, so
            // callers must check for null.
            try
            {
                //載入執行程式
                Assembly assembly = Assembly.LoadFrom(FormsInfo.Instance.MainForm.ExecuteDir + "\\DCmALink.exe");

                //動態生成類別
                Type type = assembly.GetType(typeName);

                //將該類別指派給介面
                factory = (CommunicationFactory)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return factory;
        }

        /// <summary>
        /// デバイススキャナー生成
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public abstract DeviceScanner createDeviceScanner(string typeName);

        /// <summary>
        /// 計測器取得クラス
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public abstract MeasureGetter createMeasureGetter(string typeName);
    }
}
