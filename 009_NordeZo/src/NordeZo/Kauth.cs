/*
 * Builds a machine identity string from WMI and checks a supplied code against a keyed hash of it.
 * getIDstr joins the machine name, the BIOS characteristic numbers and the OS install date. Check
 * passes that string through MkH and CH, whose HMAC-MD5 key is derived from a Random seeded with
 * the master code kv, so the same kv on the same machine gives the same Base64 result.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;

namespace NordeZo
{
    /// <summary>
    /// сервис открытый, но емкий от различных серийников
    /// </summary>
    internal class Kauthpc
    {
        public const int min = 1;
        public const int max = 268435456;
        private string _pc;
        private string _path;
        private ushort[] _bios;
        private string _instOS;
        /// <summary>
        /// _path names the root\cimv2 WMI namespace of this machine, reached by its own name;
        /// getIDstr appends a class name after a colon.
        /// </summary>
        public Kauthpc()
        {
            _pc = Environment.MachineName.Trim();
            _path = "\\\\" + _pc + "\\root\\cimv2";
        }

        
        public string getIDstr()
        {
            String strID = _pc;
            
            //bios Numbers
            ManagementClass mnClassWork = new ManagementClass(_path + ":Win32_BIOS");
            ManagementObjectCollection mnObj = mnClassWork.GetInstances();

            // If WMI returns several instances, each one overwrites _bios, so the last one is
            // used.
            foreach (ManagementObject pr1 in mnObj)
            {
                _bios = pr1.Properties["BiosCharacteristics"].Value as ushort[];
            }

            //дата установки системы также имеет значение!
            mnClassWork = new ManagementClass(_path + ":Win32_OperatingSystem");
            mnObj = mnClassWork.GetInstances();

            foreach (ManagementObject pr1 in mnObj)
            {
                // A missing install date becomes an empty string, and the ID then ends after the
                // BIOS numbers.
                _instOS = (pr1.Properties["InstallDate"].Value != null)?(pr1.Properties["InstallDate"].Value.ToString().Trim()):(String.Empty);
            }

            //собираем ID
            for (int i = 0; i < _bios.Length; i++)
            {
                strID += _bios[i].ToString();
            }

            strID += _instOS;

            return strID;
        }

        /// <summary>
        /// проверяет доступен ли доступ
        /// </summary>
        /// <param name="kv">мастер код</param>
        /// <param name="str">строка для проверки</param>
        /// <returns></returns>
        public bool Check(int kv, string str)
        {
            // The ID is read again from WMI on every call; a match means CompareTo returns zero.
            string idpc = getIDstr();
            string strChk = MkH(kv, idpc);
            if (str.CompareTo(strChk) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// метод, создающий hash по ключу
        /// </summary>
        /// <param name="kv">мастер код</param>
        /// <param name="str">открытая строка</param>
        /// <returns></returns>
        public string MkH(int kv, string str)
        {
            CH ch = new CH(kv);
            string res = ch.make(str);
            return res;
        }
    }

    internal class CH
    {
        //ошибочное сообщение
        const string errCode = "Не достаточно места на диске.";
        int _kv;

        public CH(int kv)
        {
            _kv = kv;
        }

        /// <summary>
        /// создает hash-ключ по схеме HMAC-MD5 на основе мастер кода
        /// </summary>
        /// <returns></returns>
        public string make(string str)
        {
            // A Random seeded with kv yields the same 16 bytes for the same kv, so the key can be
            // rebuilt without being stored.
            Random rnd = new Random(_kv);
            byte[] kvs = new byte[16];
            rnd.NextBytes(kvs);
            byte[] bytes1 = make1(kvs);
            HMACMD5 MD5 = new HMACMD5(bytes1);
            byte[] byte2 = Encoding.UTF8.GetBytes(str);
            byte[] hsh = MD5.ComputeHash(byte2);
            MD5.Clear();
            String hash = Convert.ToBase64String(hsh);
            return hash;
        }

        private byte[] make1(byte[] kvs)
        {
            byte[] res = new byte[16];
            int i = 0;
            int k = 0;
            byte[] eb = Encoding.UTF8.GetBytes(errCode);
            // Sixteen passes (j = 0, 2, ..., 30) fill res[0..15]; each XORs kvs[k] with every
            // second byte of errCode's UTF-8 form, and i wraps to 0 at the end, e.g. with 10 bytes
            // i runs 0, 2, 4, 6, 8, 0.
            for (int j = 0; j < 32; j += 2)
            {
                res[k] = (byte)(eb[i] ^ kvs[k]);
                i += 2;
                if (i >= eb.Length)
                {
                    i = 0;
                }
                k++;
            }
            return res;
        }

    }
}
