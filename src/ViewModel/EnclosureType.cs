/*
 * Declares three enclosure type values, RED, Green and Yellow, without behavior.
 */
namespace OVRAT_Project.ViewModel
{
    internal enum EnclosureType { RED, Green, Yellow }
}
