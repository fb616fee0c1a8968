// Generated: the attributes that put a component in the game or the input context.
using Entitas.CodeGenerator;

public class GameAttribute : ContextAttribute {

    public GameAttribute() : base("Game") {
    }
}

public class InputAttribute : ContextAttribute {

    public InputAttribute() : base("Input") {
    }
}
