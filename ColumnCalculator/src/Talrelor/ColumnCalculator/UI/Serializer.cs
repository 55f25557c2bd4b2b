using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Saves and loads objects as JSON with JavaScriptSerializer, which leaves out [ScriptIgnore]
    /// properties.
    /// </summary>
    public static class Serializer
    {
        public static T Deserialize<T>(string file)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.RegisterConverters(new[] { new GradientConverter() });
            return serializer.Deserialize<T>(File.ReadAllText(file));
        }

        /// <summary>
        /// Writes obj to folder\fileName, creating the folder when it is missing.
        /// </summary>
        public static void Serialize(object obj, string folder, string fileName)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, fileName), new JavaScriptSerializer().Serialize(obj));
        }

        /// <summary>
        /// Reads a gradient and adds its saved rows to Entries: Mono's JavaScriptSerializer fills
        /// a list property only when it is a List, and Entries is an ObservableCollectionEx.
        /// </summary>
        private class GradientConverter : JavaScriptConverter
        {
            public override IEnumerable<Type> SupportedTypes
            {
                get { return new[] { typeof(GradientParametersViewModel) }; }
            }

            public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
            {
                Dictionary<string, object> values = new Dictionary<string, object>(dictionary);
                object rows;
                values.TryGetValue("Entries", out rows);
                values.Remove("Entries");

                GradientParametersViewModel gradient = new JavaScriptSerializer().ConvertToType<GradientParametersViewModel>(values);
                foreach (object row in (rows as IEnumerable) ?? new object[0])
                {
                    gradient.Entries.Add(serializer.ConvertToType<GradientEntryViewModel>(row));
                }
                return gradient;
            }

            public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
