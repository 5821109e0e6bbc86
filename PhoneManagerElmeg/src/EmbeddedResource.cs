/*
 * Creates on first read one shared ResourceManager for this assembly's
 * PhoneManagerElmeg.EmbeddedResource strings, and returns that same instance on every later read.
 */
using System.Resources;

namespace PhoneManagerElmeg
{
    /// <summary>
    /// Accesso alle stringhe di EmbeddedResource.resx
    /// </summary>
    internal class EmbeddedResource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("PhoneManagerElmeg.EmbeddedResource", typeof(EmbeddedResource).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
