/*
 * USB implementation of CommunicationFactory: both methods load DCmALink.exe from the main form's
 * execute directory and create the requested scanner or measure-getter type by reflection. If
 * anything fails they show a warning box and return null.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DCmALink
{
    public class UsbFactory : CommunicationFactory
    {
        /// <summary>
        /// デバイススキャナー生成
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public override DeviceScanner createDeviceScanner(string modelName)
        {
            DeviceScanner scanner = null;
            // modelName must name a namespace-qualified DeviceScanner type, such as
            // "DCmALink.CommonDeviceScanner"; a name that resolves to another type throws
            // InvalidCastException, which the catch handles.
            try
            {
                //載入執行程式
                Assembly assembly = Assembly.LoadFrom(FormsInfo.Instance.MainForm.ExecuteDir + "\\DCmALink.exe");

                //動態生成類別
                Type type = assembly.GetType(modelName);

                //將該類別指派給介面
                scanner = (DeviceScanner)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return scanner;
        }

        /// <summary>
        /// 計測器取得クラス作成
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public override MeasureGetter createMeasureGetter(string modelName)
        {
            MeasureGetter getter = null;
            // Uses the same pattern for MeasureGetter types, such as "DCmALink.DCmAMeasureGetter";
            // the new getter's Handle holds IntPtr.Zero until the caller assigns it.
            try
            {
                //載入執行程式
                Assembly assembly = Assembly.LoadFrom(FormsInfo.Instance.MainForm.ExecuteDir + "\\DCmALink.exe");

                //動態生成類別
                Type type = assembly.GetType(modelName);

                //將該類別指派給介面
                getter = (MeasureGetter)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return getter;
        }
    }
}
