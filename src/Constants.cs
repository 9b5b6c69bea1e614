/*
 * Holds shared constant text for the application: status icons and a divider line, guide and
 * sample-file addresses, the login endpoint, and a fixed list of table column headers.
 */
namespace ZALRERIA
{
	public static class Constants
	{

		public class Icon
		{
			/// <summary>
			/// Trash and Write carry leading spaces, so they print indented relative to the
			/// unpadded icons below.
			/// </summary>
			public const string Trash = "       🗑";
			public const string Write = "       🖋";

			public const string Read = "📖";
			public const string Start = "🕜";
			/// <summary>
			/// The U+FE0F variation selector asks for the emoji presentation of the check mark
			/// rather than its plain text glyph.
			/// </summary>
			public const string Done = "✔\uFE0F";
			public const string Error = "❌";
			/// <summary>
			/// A long run of dashes that forms a full-width divider line.
			/// </summary>
			public const string Space = "-------------------------------------------------------------------------------------------------------------------------------------------------";
		}
		public class Guide
		{
			public const string GuideV1 = "https://softground-tools.example/guide-results-2025.html";
			public const string GuideV2 = "https://softground-tools.example/guide-app-v2-2025.html";
			public const string SampleSLDV = "http://softground-tools.example/SLDV.xlsx";
		}

		public const string LoginAPI = "https://softground-tools.example/api/app/login";

		/// <summary>
		/// Thirty-two header texts in fixed order; any row matched to these headers must give its
		/// values in the same sequence.
		/// </summary>
		public static readonly string[] XBCHeader =
		{
			"Phân đoạn và MCKT", "HTK (m)", "H Đắp (m)", "Độ lún cố kết (m)", "Vải gia cường", "Số lớp",
			"Kmin trước xử lý", "Kmin sau xử lý", "Bấc thấm/giếng cát", "Khoảng cách (m)", "Kiểu bố trí SD/PVD",
			"Chiều sâu SD/PVD (m)", "Đắp GD1 (m)", "Chờ GD1 (tháng)", "Đắp GD2 (m)", "Chờ GD2 (tháng)", "Đắp GD3 (m)",
			"Chờ GD3 (tháng)", "Tổng thời gian đắp (tháng)", "Độ lún đã xử lý SD/PVD (m)", "Độ lún còn lại SD/PVD (m)",
			"Độ cố kết đạt được SD/PVD", "Bề rộng PHD (m)", "Mật độ PHD", "Chiều sâu thay đất (m)",
			"Chiều sâu cọc tre (m)", "Độ lún còn lại TD (m)", "Chiều sâu CDM (m)", "Hàm lượng xi măng (kg/m3)",
			"Kiểu bố trí CDM", "Khoảng cách CDM (m)", "Độ lún còn lại CDM (m)"
		};
	}
}
