using System.Runtime.Serialization;

namespace TimeLogger.Data.Entities.ViewModels
{
    /// <summary>
    /// The token endpoint's answer: the access token on success, the error fields on a refused
    /// sign-in.
    /// </summary>
    [DataContract]
    public class TokenViewModel
    {
        [DataMember(Name = "access_token")]
        public string AccessToken { get; set; }

        [DataMember(Name = "error")]
        public string Error { get; set; }

        [DataMember(Name = "error_description")]
        public string ErrorDescription { get; set; }
    }
}
