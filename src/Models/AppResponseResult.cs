/*
 * Plain data holders: one carries login input (email, password, fingerprint, version), the other
 * carries a status code, a message and an expiry date kept as a string.
 */
namespace ZALRERIA.Models
{
    public class LoginViewModel
    {
        public string Email { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string FingerPrint { get; set; } = string.Empty;
        public int Version { get; set; }
    }

    public class AppResponseResult
    {
        public int StatusCode { get; set; }
        public string ExpiredDate { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        
        /// <summary>
        /// ExpiredDate is not set here, so it stays empty until it is assigned.
        /// </summary>
        public AppResponseResult(int statusCode, string message)
        {
            StatusCode = statusCode;
            Message = message;
        }
    }
}
