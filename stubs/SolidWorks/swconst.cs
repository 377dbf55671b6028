// Stand-in for the CAD program's constants (namespace SolidWorks.Interop.swconst): only the values
// the chain-dimension command uses. The numbers are this stand-in's own.
namespace SolidWorks.Interop.swconst
{
    public enum swDocumentTypes_e
    {
        swDocNONE,
        swDocPART,
        swDocASSEMBLY,
        swDocDRAWING,
    }

    public enum swSelectType_e
    {
        swSelNOTHING,
        swSelEDGES,
        swSelVERTICES,
        swSelCENTERMARKSYMS,
        swSelSILHOUETTES,
        swSelSKETCHSEGS,
        swSelSKETCHPOINTS,
        swSelDIMENSIONS,
    }

    public enum swUserPreferenceOption_e
    {
        swDetailingNoOptions,
    }

    public enum swSelectOption_e
    {
        swSelectOptionDefault,
    }
}
