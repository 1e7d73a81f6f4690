/// <summary>
/// Notification permission states, stored as explicit int codes 0 to 2.
/// </summary>
public enum OSNotificationPermission : int {
   NotDetermined = 0,
   Authorized    = 1,
   Denied        = 2
}
