// Stands in for the publisher SDK's ad kinds.
public enum AD_MODE { PN_BANNER, PN_INTERSTITIAL }
