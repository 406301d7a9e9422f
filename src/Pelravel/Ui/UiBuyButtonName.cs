/*
 * Names two buy buttons; an unset value defaults to AdRemove, numbered zero.
 */
namespace Pelravel.Ui
{
    public enum UiBuyButtonName
    {
        AdRemove,

        Currency,
    }
}
