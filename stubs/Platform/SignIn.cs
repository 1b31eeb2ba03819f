// Stand-in for the social sign-in: the local user is signed in to every service asked for, with a
// ticket made of the service and this machine's user name.
public static class SignIn
{
	public static string Ticket(string service)
	{
		return service + ":" + System.Environment.UserName;
	}
}
