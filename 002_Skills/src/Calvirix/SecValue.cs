/*
 * Keeps int, long and float values in memory only as DES-encrypted bytes, so the plain number
 * exists only while it is converted in or out. The base class holds one key of eight random ASCII
 * letters. The key is made on first use and shared by every instance, and it serves as both key
 * and IV for each encryption and decryption. Each subclass encrypts its value's BitConverter bytes
 * in its constructor, and its implicit conversion back decrypts them and rebuilds the number,
 * giving zero for a null reference.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

namespace Calvirix
{
/// <summary>
/// DES
/// </summary>
    public class SecValue
    {
        public SecValue()
        {
        }
        
        /* ====================================================================== */
        // static
        /* ====================================================================== */
        // DES의 KEY
        private const int KeyLength = 8;
        /// <summary>
        /// Null until _key is first read. After that it holds the one key that every SecInt,
        /// SecLong and SecFloat is encrypted and decrypted with.
        /// </summary>
        private static byte[] __key = null;
        private static byte[] _key
        {
            get
            {
                if( __key == null )
                {
                    __key = RandomKey();
                }

                return __key;
            }
        }
        
        public static string keyStr
        {
            get
            {
                return new ASCIIEncoding().GetString( _key );
            }
        }
        
        // des provider
        private static DESCryptoServiceProvider _provider = new DESCryptoServiceProvider();
        
        private static RNGCryptoServiceProvider _random = new RNGCryptoServiceProvider();
        
        /// <summary>
        /// DES 키 8글자를 만든다.
        /// </summary>
        /// <returns>
        /// The key.
        /// </returns>
        private static byte[] RandomKey()
        {
            byte[] key = new byte[ KeyLength ];
            byte[] noise = new byte[ KeyLength * 2 ];
            _random.GetBytes( noise );
            
            // Two noise bytes are used per key byte: the even-indexed one picks the case by its
            // parity and the next one picks the letter. For example, the pair 4 and 30 gives 65 +
            // 30 % 26 = 69, an uppercase E. The pair 7 and 3 gives 97 + 3 = 100, a lowercase d.
            for( int i = 0; i < KeyLength; ++i )
            {
                // 65 ~ 90 : A ~ Z
                // 97 ~ 122 : a ~ z
                if( noise[ i * 2 ] % 2 == 0 )
                    key[ i ] = ( byte )( 65 + noise[ i * 2 + 1 ] % 26 );
                else
                    key[ i ] = ( byte )( 97 + noise[ i * 2 + 1 ] % 26 );
                
            }
            
            return key;
        }
        
        
        /// <summary>
        /// 입력받은 바이너리 데이터를 DES로 암호화한다.
        /// </summary>
        /// <returns>
        /// The encrypt.
        /// </returns>
        /// <param name='data'>
        /// Data.
        /// </param>
        protected static byte[] DesEncrypt( byte[] data )
        {
            // The key doubles as the IV, and TransformFinalBlock pads with the provider's default
            // PKCS7 in CBC mode. So a 4-byte int or float becomes 8 bytes of ciphertext, and an
            // 8-byte long becomes 16, because a full block still gets a padding block.
            return _provider.CreateEncryptor( _key, _key ).TransformFinalBlock( data, 0, data.Length );
        }
        
        
        /// <summary>
        /// 입력받은 바이너리 데이터를 DES로 복호화한다.
        /// </summary>
        /// <returns>
        /// The decrypt.
        /// </returns>
        /// <param name='data'>
        /// Data.
        /// </param>
        protected static byte[] DesDecrypt( byte[] data )
        {
            // Needs the same key and IV as DesEncrypt; the padding is stripped, so BitConverter
            // gets back the original 4 or 8 bytes.
            return _provider.CreateDecryptor( _key, _key ).TransformFinalBlock( data, 0, data.Length );
        }
    }
    
	/// <summary>
	/// Sec int.
	/// </summary>
    public class SecInt : SecValue
    {
        private byte[] _value;

        public SecInt( int val )
        {
            _value = DesEncrypt( System.BitConverter.GetBytes( val ) );
        }
        
        public string valueStr
        { 
            get
            {
                // Shows the ciphertext as hyphen-separated hex pairs, not the stored number.
                return System.BitConverter.ToString( _value );
            }
        }

        /// <summary>
        /// Lets an int be assigned directly; each assignment builds a new object and encrypts
        /// afresh.
        /// </summary>
        public static implicit operator SecInt ( int val )
        {
            return new SecInt( val );
        }
        
        /// <summary>
        /// A null SecInt reads as 0 instead of throwing.
        /// </summary>
        public static implicit operator int ( SecInt secInt )
        {
            if( secInt == null )
                return 0;
            
            return System.BitConverter.ToInt32( DesDecrypt( secInt._value ), 0 );
        }
    }
    
    /// <summary>
    /// Sec long.
    /// </summary>
    public class SecLong : SecValue
    {
        private byte[] _value;
        
        public SecLong( long val )
        {
            _value = DesEncrypt( System.BitConverter.GetBytes( val ) );
        }
        
        public string valueStr
        { 
            get
            {
                return System.BitConverter.ToString( _value );
            }
        }
        
        public static implicit operator SecLong ( long val )
        {
            return new SecLong( val );
        }
        
        public static implicit operator long ( SecLong secLong )
        {
            if( secLong == null )
                return 0;
            
            return System.BitConverter.ToInt64( DesDecrypt( secLong._value ), 0 );
        }
    }
    
	/// <summary>
    /// Float 암호화
	/// </summary>
    public class SecFloat : SecValue
    {
        private byte[] _value;
        
        public SecFloat( float val )
        {
            _value = DesEncrypt( System.BitConverter.GetBytes( val ) );
        }
        
        public string valueStr
        { 
            get
            {
                return System.BitConverter.ToString( _value );
            }
        }
        
        public static implicit operator SecFloat ( float val )
        {
            return new SecFloat( val );
        }
        
        public static implicit operator float ( SecFloat secFloat )
        {
            if( secFloat == null )
                return 0f;
            
            return System.BitConverter.ToSingle( DesDecrypt( secFloat._value ), 0 );
        }
    }
}
