using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Comp
{
    /// <summary>
    /// Symmetric AES (Rijndael) helpers that use a fixed key and IV held in the class. Data
    /// encrypted here can be read only with these same bytes, so changing them makes stored
    /// passwords and Crypt.dat unreadable.
    /// </summary>
    public class ClassCrypt
    {
        /// <summary>
        /// The ASCII length of these strings sets the key and block sizes, so 16 characters give 16
        /// bytes. Other lengths make CreateEncryptor throw.
        /// </summary>
        static byte[] Key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER!");
        static byte[] IV  = Encoding.ASCII.GetBytes("IV_PLACEHOLDER!!");


        /// <summary>
        /// Overwrites the file. WriteLine appends a newline, so Decrypt returns the text with that
        /// newline at the end.
        /// </summary>
        public static void Encrypt(string FileName, String Info)
        {
            // Создаём файловый поток записи
            FileStream fsOut = new FileStream(FileName, FileMode.Create);

            //Объявляем объект класса шифрования на алгоритме AES
            RijndaelManaged RMCrypto = new RijndaelManaged();


            // Создаём шифрующий поток
            CryptoStream cryptStream = new CryptoStream(fsOut, RMCrypto.CreateEncryptor(Key, IV), CryptoStreamMode.Write);

            // Подключаем средство записи для удобства работы с текстом
            StreamWriter fileWriter = new StreamWriter(cryptStream);

            // Записываем строку в файл
            fileWriter.WriteLine(Info);


            // Закрываем поток
            fileWriter.Close();

            // Закрываем шифрующий поток
            cryptStream.Close();

            // Закрываем файловый поток
            fsOut.Close();
        }


        /// <summary>
        /// Always reads Crypt.dat in the startup folder, not a caller-supplied path. A missing file
        /// throws, and a wrong key or corrupted data throws a CryptographicException while reading.
        /// </summary>
        public static String Decrypt()
        {
            // Формируем путь к файлу
            string file_path = Application.StartupPath + @"\Crypt.dat";

            //Создаём файловый поток для чтения файла
            FileStream fsIn = new FileStream(file_path, FileMode.Open);


            //Объявляем объект класса шифрования на алгоритме AES
            RijndaelManaged RMCrypto = new RijndaelManaged();


            // Создаём дешифрующий поток
            CryptoStream cryptStream = new CryptoStream(fsIn, RMCrypto.CreateDecryptor(Key, IV), CryptoStreamMode.Read);

            // Подключаем средство чтения для удобства работы с текстом
            StreamReader fileReader = new StreamReader(cryptStream);

            // Считываем строку из файла
            string strInfo = fileReader.ReadToEnd();


            // Закрываем поток
            fileReader.Close();

            // Закрываем файловый поток
            fsIn.Close();


            return strInfo;
        }


        
        /// <summary>
        /// The text is encoded as UTF-16 (Encoding.Unicode) before encryption, so DecryptString
        /// must decode with the same encoding. The Base64 output is safe to store in the XML
        /// settings.
        /// </summary>
        public static String EncryptString(String Info)
        {
            //Байты информации
            byte[] cryptBytes = System.Text.Encoding.Unicode.GetBytes(Info);

            //Поток для временного хранения
            MemoryStream memStream = new MemoryStream();


            //Объявляем объект класса шифрования на алгоритме AES
            RijndaelManaged RMCrypto = new RijndaelManaged();


            //Создаём поток для шифрования
            CryptoStream cryptStream = new CryptoStream(memStream, RMCrypto.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
            
            //Записываем данные
            cryptStream.Write(cryptBytes, 0, cryptBytes.Length);
            

            // Закрываем поток
            cryptStream.Close();

            //Получаем данные из памяти
            cryptBytes = memStream.ToArray();

            // Закрываем поток памяти
            memStream.Close();
            
            //Получаем строку
            return Convert.ToBase64String(cryptBytes);
        }


        /// <summary>
        /// Returns an empty string only for invalid Base64. Ciphertext that decodes but has bad
        /// padding throws from Close rather than returning "".
        /// </summary>
        public static String DecryptString(String CryptInfo)
        {
            byte[] cryptBytes;

            try
            {
                cryptBytes = Convert.FromBase64String(CryptInfo);
            }
            catch
            {
                return "";
            }


            //Поток для временного хранения
            MemoryStream memStream = new MemoryStream();


            //Объявляем объект класса шифрования на алгоритме AES
            RijndaelManaged RMCrypto = new RijndaelManaged();


            //Создаём поток для дешифрования
            CryptoStream cryptStream = new CryptoStream(memStream, RMCrypto.CreateDecryptor(Key, IV), CryptoStreamMode.Write);
            
            //Записываем данные
            cryptStream.Write(cryptBytes, 0, cryptBytes.Length);
            

            // Закрываем поток
            cryptStream.Close();

            //Получаем данные из памяти
            cryptBytes = memStream.ToArray();

            // Закрываем поток памяти
            memStream.Close();
            
            //Получаем строку
            return System.Text.Encoding.Unicode.GetString(cryptBytes);
        }
        
    }
}
