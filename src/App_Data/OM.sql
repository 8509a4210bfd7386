-- The OM (order-management) database of the site: schema and a small seed.
-- Prices of the scrip master (strike_price, price_tick) are held in paise; orders keep the values as entered, in rupees.
DROP TABLE IF EXISTS orders, scrips, users;

CREATE TABLE users (
    user_id text PRIMARY KEY,
    group_id text NOT NULL,
    password_hash text NOT NULL,            -- SHA-256 (hex) of the password
    vendor_id text NOT NULL,                -- second-level authentication vendor, "1" to "4"
    exchanges_allowed text NOT NULL,        -- comma separated
    mcxsx_fim_instruments text NOT NULL DEFAULT '',
    inactive boolean NOT NULL DEFAULT false,
    banned_scrip_check boolean NOT NULL DEFAULT false,
    second_level_auth boolean NOT NULL DEFAULT false,
    pin text,
    synced_at timestamp,
    cipher_generated_at timestamp
);

CREATE TABLE scrips (
    token integer NOT NULL,
    market_segment_id integer NOT NULL,
    map_market_segment_id integer NOT NULL,
    exchange_name text NOT NULL,
    instrument_name text NOT NULL,
    symbol text NOT NULL,
    series text NOT NULL DEFAULT '',
    expiry_date text NOT NULL DEFAULT '',
    strike_price text NOT NULL DEFAULT '',
    option_type text NOT NULL DEFAULT '',
    market_lot integer NOT NULL,
    price_tick integer NOT NULL,
    decimal_locator text NOT NULL DEFAULT '100',
    spos text NOT NULL DEFAULT '',
    pre_open text NOT NULL DEFAULT '',
    msxfim_parameters text NOT NULL DEFAULT '',
    banned boolean NOT NULL DEFAULT false,
    PRIMARY KEY (market_segment_id, token)
);

CREATE TABLE orders (
    order_id bigserial PRIMARY KEY,
    user_id text NOT NULL REFERENCES users,
    buy_sell text NOT NULL,                 -- "1" buy, "2" sell
    exchange_name text NOT NULL,
    instrument_name text NOT NULL,
    symbol text NOT NULL,
    series text NOT NULL,
    expiry_date text NOT NULL,
    strike_price text NOT NULL,
    option_type text NOT NULL,
    token integer NOT NULL,
    market_segment_id integer NOT NULL,
    order_type text NOT NULL,
    price text NOT NULL,
    quantity integer NOT NULL,
    pending_qty integer NOT NULL,
    disclosed_qty text NOT NULL,
    trigger_price text NOT NULL,
    protection text NOT NULL,
    product_type text NOT NULL,
    validity text NOT NULL,
    days text NOT NULL,
    col text NOT NULL,
    status text NOT NULL DEFAULT 'OPEN',
    created_at timestamp NOT NULL DEFAULT now(),
    modified_at timestamp
);
ALTER SEQUENCE orders_order_id_seq RESTART WITH 1000001;

-- trader1/trader1pw: banned-scrip check on, no second-level authentication;
-- trader2/trader2pw: vendor 1, second-level authentication with PIN 123456; trader3/trader3pw: vendor 4.
INSERT INTO users (user_id, group_id, password_hash, vendor_id, exchanges_allowed, banned_scrip_check, second_level_auth, pin) VALUES
    ('trader1', 'HO', encode(sha256('trader1pw'), 'hex'), '2', 'NSE,BSE,NSECDS', true, false, NULL),
    ('trader2', 'HO', encode(sha256('trader2pw'), 'hex'), '1', 'NSE,BSE', false, true, '123456'),
    ('trader3', 'HO', encode(sha256('trader3pw'), 'hex'), '4', 'NSE', false, true, '654321');

-- Segments: 512 NSE equities, 8192 BSE equities, 2 NSE F&O, 16 NSE currency (see eMarketSegmentId).
INSERT INTO scrips (token, market_segment_id, map_market_segment_id, exchange_name, instrument_name, symbol, series, expiry_date, strike_price, option_type, market_lot, price_tick, banned) VALUES
    (2885, 512, 512, 'NSE', 'EQUITIES', 'RELIANCE', 'EQ', '', '', '', 1, 5, false),
    (11536, 512, 512, 'NSE', 'EQUITIES', 'M&M', 'EQ', '', '', '', 1, 5, false),
    (500325, 8192, 8192, 'BSE', 'EQUITIES', 'RELIANCE', 'A', '', '', '', 1, 5, false),
    (35001, 2, 2, 'NSE', 'FUTSTK', 'IDEA', '', '29DEC2026', '', '', 1000, 5, true),
    (35002, 2, 2, 'NSE', 'FUTIDX', 'NIFTY', '', '29DEC2026', '', '', 75, 5, false),
    (40001, 2, 2, 'NSE', 'OPTIDX', 'NIFTY', '', '29DEC2026', '2400000', 'CE', 75, 5, false),
    (1001, 16, 16, 'NSECDS', 'FUTCUR', 'USDINR', '', '29DEC2026', '', '', 1, 1, false);
