using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using  Behavior;

namespace DocumentManagement.XForms.Utils.EVSIntegration
{
    /// <summary>Create an instance with GetInstance method of the compile type.</summary>
    /// <remarks>
    /// You can create an instance of you EVS overriding ICodingSystem interface.
    /// Then Factory has to notify the dll file name
    /// </remarks>
    public class EVSFactory
    {
        /// <summary>
        /// One shared coding-system instance for the whole process, created lazily on first
        /// request.
        /// </summary>
        private static ICodingSystem _instance;
        private static Type _type;
        private EVSFactory() { }

        /// <summary>
        /// The static constructor loads the configured DLL from the executable's folder and keeps
        /// the first type implementing ICodingSystem; any failure here makes the whole class
        /// unusable.
        /// </summary>
        static EVSFactory()
        {
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            string fileName = Path.Combine(path, Util.GetEVSFileName());
            Assembly assembly = Assembly.LoadFrom(fileName);
            foreach (Type t in assembly.GetTypes())
            {
                if (typeof(ICodingSystem).IsAssignableFrom(t))
                {
                    _type = t;
                    break;
                }
            }
        }

        /// <summary> Returns an instance of the compile type</summary>
        public static ICodingSystem GetInstance()
        {
            // Not locked, so two threads calling at once can each create an instance.
            if (_instance == null)
                _instance = Activator.CreateInstance(_type) as ICodingSystem;
            return _instance;
        }
    }
}
