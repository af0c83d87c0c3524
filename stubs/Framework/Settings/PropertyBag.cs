// Stand-in for the host framework's settings library (RaltaLia.PropertyBag), written from the module's calls.
namespace RaltaLia
{
    /// <summary>Unused by the module: the settings panels only create one and never read it.</summary>
    public class PropertyBag
    {
    }
}
