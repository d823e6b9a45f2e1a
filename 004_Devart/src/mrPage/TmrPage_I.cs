/*
 * Ensures the mrPage unit's static constructor runs before TmrPage is first used.
 */
namespace mrPage
{
    public partial class TmrPage
    {
        #region Unit initialization and finalization

        static TmrPage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrPage.Units.mrPage).TypeHandle);
        }

        #endregion
    }
}
