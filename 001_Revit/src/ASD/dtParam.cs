using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ASD
{
    /// <summary>
    /// The data of the fill sizing dialog (dtForm), as B.A(ids, code) fills it and reads it back.
    /// </summary>
    public class dtParam
    {
        public string m_Titulo;                 //titulo da janela
        public int tip_dim;                     //codigo do comando: 1 eletrodutos, 2 leitos, somados
        public List<List<ElementId>> ltrc;      //trechos: elementos ligados de cada um, do primeiro ao ultimo
        public double perc_e_1;                 //% de ocupacao do eletroduto com 1 condutor
        public double perc_e_2;                 //% com 2 condutores
        public double perc_e_x;                 //% com 3 ou mais condutores
        public double perc_l_c;                 //% de ocupacao do leito pelos cabos
        public double perc_l_r;                 //% de reserva na largura do leito
        public int dia_min;                     //diametro minimo do eletroduto (mm)
        public string sTipFio;                  //tipo de fio (chave de PIC_V.V.dTipFiaLog)
        public bool externo;                    //instalacao externa
        public double alt_fixa;                 //altura fixa do leito (mm)
        /// <summary>
        /// One row a run, in the order of ltrc: 0 first element id, 1 last element id, 2 number of
        /// conductors, 3 their area (mm2), 4 the size chosen (the diameter, or height and width
        /// joined by TP_MAIN.sSEPARADOR()), 5 the fill of that size (%), 6 the wire type, 7 the fill
        /// limit applied (%), 8 0 for a conduit and 1 for a cable tray, 9 the area needed (mm2),
        /// 10 the least size allowed (mm), 11 the command code, 12 the wire type of the main element.
        /// </summary>
        public List<List<string>> m_lst;
        /// <summary>The sizes of each run type (by A.a.L of its main element): each row starts with the size in mm.</summary>
        public Dictionary<string, List<List<double>>> m_ldia;
    }
}
