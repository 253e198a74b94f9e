namespace Bralerio.Shared
{
    // The base of the applications' Excel exports. No member of it is called yet.
    public class BaseExportExcel
    {
    }
}
