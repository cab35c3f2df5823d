// Stand-in for the DOTween plug-in: SceneTempVar imports its namespace and calls nothing of it.
namespace DG.Tweening { internal class Namespace { } }
