namespace Jaldavik.Xml;

    /// <summary>
    /// Define what kind of token the token is.
    /// </summary>
    public enum XmlTokenType
    {
        /// <summary>
        /// This value is returned when there are no more tokens.
        /// </summary>
        None = 0,

        /// <summary>
        /// This for the special < and > characters and the closing tag
        /// are returned as this enum type.
        /// </summary>
        SpecialChar = 1,

        /// <summary>
        /// Escape sequences such as &quot; is return as this type.
        /// </summary>
        Escape = 2,

        /// <summary>
        /// Comments are returned as this type including the <!-- and -->
        /// </summary>
        Comment = 3,

        /// <summary>
        /// The element name is returned as this type.
        /// </summary>
        Element = 4,

        /// <summary>
        /// The attribute name is returned as this type.
        /// </summary>
        Attribute = 5,

        /// <summary>
        /// Value is the text between an opening and closing element.
        /// </summary>
        Value = 6
    }

    //--- EOF ------------------------------------------------------------------
