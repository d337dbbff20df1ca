/*
 * Reads XML chosen through an OpenFileDialog and returns it in different shapes. These are an
 * XmlDocument, UTF-8 bytes of its InnerXml, or those bytes wrapped by CreateFile or CreateTemplate
 * into IFile or ITemplate metadata. Every loader parses with XmlResolver set to null and returns
 * null when the dialog is cancelled or loading fails; some also show the exception text. Stored
 * proforma bytes are parsed the other way: the "/proforma/document" node becomes a new IFile, and
 * "/proforma/patient" is deserialized into a PatientInfoModel kept in the static patientModel.
 * SerializePatientInfoModel turns an object back into an XmlDocument.
 */
#region Using Directives

using System;
using System.Xml;
using System.Windows.Forms;
using MinoTia.Utilities;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.DataTypes;
using MinoTia.HL7.ITS.ADT;
using DocumentManagement.XForms.Utils.InfoPacient;
using System.Text;


#endregion Using Directives

namespace DocumentManagement.XForms.Utils.Utils
{
    public static class Read
    {
        /// <summary>
        /// Shared static state, set by ReadPatientModelFormITemplate on every call, including to
        /// null on failure, or through the property.
        /// </summary>
        private static PatientInfoModel patientModel;

        public static PatientInfoModel PatientModel
        {
            get { return patientModel; }
            set { patientModel = value; }
        }

        #region ReadFileInBytes

        /// <summary> 
        /// read the Xml Proform 
        /// </summary> 
        public static byte[] ReadFileInBytes()
        {
            string fileName = null;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "xml";
            dlg.Filter = "XML Files|*.xml";
            dlg.RestoreDirectory = true;
            // A cancelled dialog leaves fileName null, so the method returns null without reading.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;

            }

            if (fileName != null)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    using (XmlTextReader reader = new XmlTextReader(fileName))
                    {
                        reader.XmlResolver = null;
                        reader.Read();
                        doc.Load(reader);
                    }

                    UTF8Encoding encoding = new UTF8Encoding();

                    // InnerXml re-serializes the parsed document, so the bytes are UTF-8 of that
                    // markup rather than the file's original bytes or encoding.
                    byte[] data = encoding.GetBytes(doc.InnerXml);
                    return data;
                }
                catch
                {
                    // Any read or parse error returns null with no message, unlike the IFile and
                    // ITemplate readers.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        #endregion ReadFileInBytes

        #region ReadFileInXml

        /// <summary>
        /// Same flow as ReadFileInBytes with a dialog title, returning the parsed document itself.
        /// </summary>
        public static XmlDocument ReadFileInXml(string title)
        {
            string fileName = null;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "xml";
            dlg.Filter = "XML Files|*.xml";
            dlg.RestoreDirectory = true;
            dlg.Title = title;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;

            }

            if (fileName != null)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    using (XmlTextReader reader = new XmlTextReader(fileName))
                    {
                        reader.XmlResolver = null;
                        reader.Read();
                        doc.Load(reader);
                    }

                    return doc;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        #endregion ReadFileInXml

        #region ReadFileInIFile
        public static IFile ReadFileInIFile(string title)
        {
            string fileName = null;
            XmlDocument doc;
            IFile ifile;
            byte[] data;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "xml";
            dlg.Filter = "XML Files|*.xml";
            dlg.RestoreDirectory = true;
            dlg.Title = title;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;
            }

            if (fileName != null)
            {
                try
                {
                    doc = new XmlDocument();
                    using (XmlTextReader reader = new XmlTextReader(fileName))
                    {
                        reader.XmlResolver = null;
                        reader.Read();
                        doc.Load(reader);
                    }

                    UTF8Encoding encoding = new UTF8Encoding();

                    data = encoding.GetBytes(doc.InnerXml);
                    // The full path chosen in the dialog becomes the IFile name.
                    ifile = CreateFile(data, fileName);
                    return ifile;
                    
                }
                catch (Exception exp)
                {
                    // The full exception text is shown before null is returned.
                    MessageBox.Show(exp.ToString());
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion ReadFileInIFile

        #region ReadIFileFormITemplate
        public static IFile ReadIFileFormITemplate(IFile template)
        {
            IFile ifile;
      

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            UTF8Encoding encoding = new UTF8Encoding();

            // Template bytes are decoded as UTF-8 here, as the read methods encode them.
            doc.LoadXml(encoding.GetString(template.Data));
            // If the template has no "/proforma/document" node this is null, and the OuterXml
            // access below throws inside the try, giving null. A parse error in LoadXml sits
            // outside the try and reaches the caller.
            XmlNode document = doc.SelectSingleNode("/proforma/document");
            try
            {
                byte[] data = encoding.GetBytes(document.OuterXml);
                // The extracted file gets an empty name.
                ifile = CreateFile(data, "");
                return ifile;
               
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion ReadIFileFormITemplate

        #region ReadFileInITemplate
        public static ITemplate ReadFileInITemplate(string title)
        {
            string fileName = null;
            XmlDocument doc;
            ITemplate iTemplate;
            byte[] data;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "xml";
            dlg.Filter = "XML Files|*.xml";
            dlg.RestoreDirectory = true;
            dlg.Title = title;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;
            }

            if (fileName != null)
            {
                try
                {
                    doc = new XmlDocument();
                    using (XmlTextReader reader = new XmlTextReader(fileName))
                    {
                        reader.XmlResolver = null;
                        reader.Read();
                        doc.Load(reader);
                    }

                    UTF8Encoding encoding = new UTF8Encoding();

                    data = encoding.GetBytes(doc.InnerXml);
                    iTemplate = CreateTemplate(data, fileName);
                    return iTemplate;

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
        }
        /// <summary>
        /// Same as ReadFileInITemplate but takes the path directly with no dialog. A null path
        /// returns null.
        /// </summary>
        public static ITemplate ReadInITemplate(string pathTemplate)
        {
            XmlDocument doc;
            ITemplate iTemplate;
            byte[] data;

            if (pathTemplate != null)
            {
                try
                {
                    doc = new XmlDocument();
                    using (XmlTextReader reader = new XmlTextReader(pathTemplate))
                    {
                        reader.XmlResolver = null;
                        reader.Read();
                        doc.Load(reader);
                    }

                    UTF8Encoding encoding = new UTF8Encoding();

                    data = encoding.GetBytes(doc.InnerXml);
                    iTemplate = CreateTemplate(data, pathTemplate);
                    return iTemplate;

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
        }
        #endregion ReadFileInITemplate

        #region ReadPatient

        /// <summary>
        /// The reader is closed once the file is loaded or fails to load.
        /// </summary>
        private static XmlDocument ReadPatientFromFile(string strFile)
        {
            // Errors are shown with full exception text and give null.
            try
            {
                XmlDocument xd = new XmlDocument();

                using (XmlTextReader reader = new XmlTextReader(strFile))
                {
                    reader.XmlResolver = null;
                    reader.Read();

                    xd.Load(reader);
                }

                return xd;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
                return null;
            }
        }

        /// <summary>
        /// A parse error in LoadXml propagates to the caller. A missing patient node or a
        /// deserialization error gives null. Either way patientModel is overwritten, so a failed
        /// read clears the previously stored model.
        /// </summary>
        public static PatientInfoModel ReadPatientModelFormITemplate(IFile file)
        {
            PatientInfoModel info;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PatientInfoModel));
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            UTF8Encoding encoding = new UTF8Encoding();

            doc.LoadXml(encoding.GetString(file.Data));
            try
            {
                // The selected node's root must match PatientInfoModel's XmlRoot "patient".
                System.IO.StringReader sr = new System.IO.StringReader(doc.SelectSingleNode("/proforma/patient").OuterXml);
                info = (PatientInfoModel)serializer.Deserialize(sr);

            }
            catch (Exception)
            {
                info = null;
            }
            patientModel = info;
            return info;
        }

        /// <summary>
        /// Serializes any object by its runtime type into UTF-8 XML indented with five spaces and
        /// parses it back into a new XmlDocument. A null object returns null.
        /// </summary>
        public static XmlDocument SerializePatientInfoModel(object o)
        {
            if (o == null)
            {
                return null;
            }
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(o.GetType());
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(ms, new System.Text.UTF8Encoding());
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.IndentChar = ' ';
            writer.Indentation = 5;
            Exception exception = null;
            try
            {
                serializer.Serialize(writer, o);
                System.Xml.XmlDocument xmlDoc = new XmlDocument();
                string s = System.Text.Encoding.UTF8.GetString(ms.ToArray());

                xmlDoc.LoadXml(s);
                return xmlDoc;

            }
            catch (Exception exp)
            {
                // The exception is held until the writer and stream are closed in finally, then
                // thrown again. A serialization failure therefore reaches the caller rather than
                // producing null.
                exception = exp;
            }
            finally
            {
                writer.Close();
                ms.Close();
                if (exception != null)
                    throw exception;

            }
            return null;
        }
        #endregion ReadPatient

        #region Create
        /// <summary>
        /// Wraps data in a File with fixed class code, item type, MIME type, document type and a
        /// typeCode property built by HL7Util.BuildCV. Only name and data vary per call.
        /// </summary>
        public static IFile CreateFile(byte[] data, string name)
        {
            IFile ifile = new MinoTia.DocumentManagement.File();
            ifile.ClassCode = "XFORM";
            ifile.ItemType = "CORESPONDENCE";
            ifile.MimeType = "application/xfrm";
            ifile.DocumentType = "CORRESPONDENCE";
            ifile.Name = name;
            ifile.Data = data;
            
            ifile.Properties["typeCode"] = HL7Util.BuildCV("CORRESPONDENCE", "SOFTINFO");

            return ifile;
        }
        /// <summary>
        /// Like CreateFile but with template class code, item type and MIME type, and no typeCode
        /// property.
        /// </summary>
        public static ITemplate CreateTemplate(byte[] data, string name)
        {
            ITemplate itemplate = new MinoTia.DocumentManagement.Template();
            itemplate.ClassCode = "XFORMTEMPLATE";
            itemplate.ItemType = "TEMPLATE";
            itemplate.MimeType = "application/xform";
            itemplate.DocumentType = "CORRESPONDENCE";
            itemplate.Name = name;
            itemplate.Data = data;
            return itemplate;
        }
        #endregion
    }
}
