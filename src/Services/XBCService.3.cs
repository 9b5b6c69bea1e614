using Newtonsoft.Json;
using System.Net.Http;
using System.Windows.Forms;
using ZALRERIA.Models;

namespace ZALRERIA.Services
{
    public partial class XBCService
    {
        public XBCService() { }
    }
}
