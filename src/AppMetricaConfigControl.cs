/// <summary>
/// Callback type that receives an updated AppMetrica configuration object.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
