/*
 * Asks the user for a save location with a SaveFileDialog and writes the given string there.
 * Returns the chosen path, or null when the dialog is cancelled or the write fails.
 */
using System.Xml;
using System.Windows.Forms;
using System;

namespace DocumentManagement.XForms.Utils.Utils
{
    public static class Write
    {
        #region WriteXml

        /// <summary>Write Xml Document</summary>
        /// <param name="content">Content to be write. Example: document.innerXml </param>
        public static string WriteXml(string content)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            string fileName = null;
            dlg.DefaultExt = "xml";
            dlg.Filter = "XML Files|*.xml";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;

            }

            if (fileName != null)
            {

                try
                {
                    // StreamWriter created from a path overwrites an existing file and writes
                    // UTF-8.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                    {
                        sw.Write(content);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.ToString());
                    return null;
                }
            }
            else
            {
                return null;
            }
            // Reached only after a successful write, so a non-null result means the file was
            // saved.
            return fileName;
        }

        #endregion WriteXml
    }
}
