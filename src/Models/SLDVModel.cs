using System.Collections.Generic;

namespace ZALRERIA.Models
{
    public class SLDVModel
    {
        public Dictionary<string, SoilLayer> SoilDic { get; set; }
        public List<KCAD> KCADs { get; set; } = new List<KCAD>();
    }

    public class SoilLayer
    {
        public string Layer { get; set; } = ""; // Tên tầng đất (N-01, N-02...)
        public string Model { get; set; } = ""; // Mô hình vật liệu (Mohr-Coulumb, Modify Cam Clay, Elastic-Plastic)
        public double Gamma { get; set; } // Trọng lượng đơn vị (kN/m³)
        public double PhiCu { get; set; } // Góc ma sát trong không thoát nước (độ)
        public double CohesionC { get; set; } // Lực dính đơn vị C (kN/m²)
        public double Phi { get; set; } // Góc ma sát trong hiệu quả (độ)
        public double Cc { get; set; } // Hệ số nén Cc
        public double Cr { get; set; } // Hệ số nén Cr
        public double Pc { get; set; } // Pc (kN/m²)

        public double?[] PressureLevels { get; set; } = new double?[9];
        public double?[] VoidRatioE0 { get; set; } = new double?[9];
        public double?[] Cv { get; set; } = new double?[9];
    }
}
