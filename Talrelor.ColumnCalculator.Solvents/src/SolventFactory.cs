using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Talrelor.ColumnCalculator.Solvents
{
    /// <summary>
    /// A class for creating a set of solvents
    /// </summary>
    public class SolventFactory
    {
        // Constants
        private const String SOLVENTNAME_WATER = "Water";

        // Methods

        /// <summary>
        /// Gets the solvent library
        /// </summary>
        /// <returns></returns>
        public static SolventLibrary GetSolventLibrary()
        {
            Stream stream = Stream.Null;
            
            SolventLibrary library = new SolventLibrary();
            // Water is added by code, not from a resource, and has no viscosity table. A resource
            // whose Name is "Water", or any duplicate name, makes Dictionary.Add throw.
            library.Add(SOLVENTNAME_WATER, new Solvent(SOLVENTNAME_WATER,false,null));

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Solvent));
                System.Reflection.Assembly assem = Assembly.GetExecutingAssembly();
                String[] sNames = assem.GetManifestResourceNames();
                // Every manifest resource in this assembly is read as a Solvent XML document, so
                // any other kind of resource here makes Deserialize throw, and the exception
                // leaves this method.
                foreach (String s in sNames)
                {
                    stream = assem.GetManifestResourceStream(s);
                    Solvent solv = (Solvent)serializer.Deserialize(stream);
                    library.Add(solv.Name, solv);
                    stream.Flush();
                    stream.Close();
                } 
               
            }
            finally
            {
                // Each stream is closed in the loop; this closes the one a failure left open.
                stream.Close();
            }

            return library;
            

        }

    }

    /// <summary>
    /// A dictionary of solvents indexed by name.
    /// </summary>
    public class SolventLibrary : Dictionary<String, Solvent>
    {

    }
}
