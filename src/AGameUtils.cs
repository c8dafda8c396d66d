/// <summary>
/// The values the feedback mail is sent with.
/// </summary>
public class AGameUtils {
	public const string EMAIL_SUBJECT = "Car Transporter Feedback";
	// The same id as RateUsScript's.
	public const string PACKAGE_NAME = "com.example.rescue.car.transporter";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
}
