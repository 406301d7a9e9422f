/*
 * Pairs a UI name with its type; a default instance holds None and Scene.
 */
namespace Pelravel.Ui
{
    public struct ScenePanel
    {
        public UiName name;

        public UiType type;
    }
}
