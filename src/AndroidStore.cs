/// <summary>
/// Selects which store's IDs BelleNor uses; any value other than Amazon takes the Google fields.
/// </summary>
public enum AndroidStore {Google, Amazon}
