using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Tạo mã thiết bị ổn định bằng cách băm SerialNumber của BIOS, Baseboard, CPU (nếu có)
/// nối thêm salt cố định theo ứng dụng. Kết quả: chuỗi hex 64 ký tự (SHA-256).
/// </summary>
public static class DeviceHelper
{
	private const string AppSalt = "ZALRERIA";

	/// <summary>
	/// Lấy vân tay thiết bị ổn định (hash SHA-256).
	/// </summary>
	/// <returns>Chuỗi hex in hoa, ví dụ "9F4A…"</returns>
	public static string GetFingerPrint()
	{
		// Đọc các serial có thể lấy trực tiếp từ WMI
		string bios = ReadWmi("Win32_BIOS", "SerialNumber");
		string board = ReadWmi("Win32_BaseBoard", "SerialNumber");
		string cpu = ReadWmi("Win32_Processor", "ProcessorId");

		// Gom lại, bỏ dòng trống, cắt khoảng trắng, đưa về chữ hoa
		var parts = new[] { bios, board, cpu }
			.Where(s => !string.IsNullOrWhiteSpace(s))
			.Select(Normalize);

		// Ghép và gắn salt
		string raw = string.Join("|", parts) + "|" + AppSalt;

		// Hash SHA-256
		using (var sha = SHA256.Create())
		{
			byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(raw));
			// BitConverter trả 'XX-XX-...' nên gỡ dấu '-'
			return BitConverter.ToString(hash).Replace("-", "");
		}
	}

	// Chuẩn hoá: trim, UPPER, loại ký tự không chữ/số (bỏ dấu '-' ':' v.v.)
	private static string Normalize(string s) =>
		new string(s.Trim().ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());

	// Lấy giá trị đầu tiên của prop từ lớp WMI cho trước
	private static string ReadWmi(string wmiClass, string prop)
	{
		try
		{
			using (var searcher = new ManagementObjectSearcher($"SELECT {prop} FROM {wmiClass}"))
				foreach (ManagementObject mo in searcher.Get())
				{
					var v = mo[prop]?.ToString();
					if (!string.IsNullOrWhiteSpace(v)) return v;
				}
		}
		catch { /* Bỏ qua nếu WMI gặp lỗi */ }
		return null;
	}
}
