// Stand-in for the sign-in/billing SDK: result codes.
namespace SG
{
    public enum SGUResult
    {
        Success,
        LoginFailStatus,
        LogoutStatus,
        SignupStatus,
        ResetPasswordStatus,
        SendMailStatus,
        LoginWithGooglePlus,
        LoginWithFaceBook,
        UpdateStatus,
        ConnectStatus,
        ConnectFailStatus,
        PayFailStatus
    }
}
