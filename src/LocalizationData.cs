/// <summary>
/// Pairs private key and value strings, which the empty constructor leaves null.
/// </summary>
public class LocalizationData {
    private string key;
    private string value;

    public LocalizationData() {
    }
}
