using Finjector;
using RALLEVIO.MakerGame.GameInput;
using UnityEngine;
using Xunit;

public class PartsTests : SceneTest
{
    class Probe : MonoBehaviour
    {
        [Inject] public IInputController input;
        [Inject("ViewWinning")] public GameObject view;
    }

    [Fact]
    public void EveryContainerInjectsByTypeAndByName()
    {
        Host.Open("Main");
        var container = new Container();
        var input = new KeyboardInputController();
        var view = new GameObject("View");
        container.Bind<IInputController, KeyboardInputController>(input);
        container.Bind<GameObject>("ViewWinning", view);

        var probe = new GameObject("Probe").AddComponent<Probe>();
        probe.Inject();
        Assert.Same(input, probe.input);
        Assert.Same(view, probe.view);

        container.Bind<KeyboardInputController>("Keys");
        Assert.IsType<KeyboardInputController>(container["Keys"]);
    }
}
