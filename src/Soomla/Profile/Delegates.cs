/*
 * Success and failure callback pairs for social profile operations: fetching contacts, fetching a
 * feed, sending an app request and getting a user profile. Each failure callback receives only a
 * message string. The success callbacks receive a page of contacts, a page of feed strings, the
 * request id with its recipient list, or the user profile.
 */
namespace Soomla.Profile
{
	public delegate void FailureHandler(string message);
	
	public delegate void ContactsSuccess(SocialPageData<UserProfile> contactsData);
	
	public delegate void ContactsFailed(string message);
	
	public delegate void FeedSuccess(SocialPageData<string> feedData);
	
	public delegate void FeedFailed(string message);
	
	public delegate void AppRequestSuccess(string requestId, System.Collections.Generic.List<string> recipients);
	
	public delegate void AppRequestFailed(string message);
	
	public delegate void GetUserProfileSuccess(UserProfile userProfile);
	
	public delegate void GetUserProfileFailed(string message);
}
