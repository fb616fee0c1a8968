// Stand-in for the Entitas ECS library: the marker interface every component implements.
namespace Entitas {

    public interface IComponent {
    }
}
