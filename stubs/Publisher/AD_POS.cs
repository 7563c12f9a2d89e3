// Stands in for the publisher SDK's ad positions.
public enum AD_POS { BAN_BOTTOM, DEFAULT }
