/*
 * License types a configuration can hold; the tests set Professional on Config.License.
 */
namespace AbCommons.Enums
{
    public enum LicenseTypeEnum
    {
        None,
        Professional
    }
}
